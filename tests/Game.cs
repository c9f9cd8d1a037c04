// Runs the game as the example does: a scene built by example/'s builders, typed commands through
// Host.Run, PlayerPrefs in a file of the test's own, and the printed lines kept to be read.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Tests run one at a time because Engine, GameSetting and the other game classes keep their state
/// in statics that every Game resets.
/// </summary>
public sealed class Game : IDisposable
{
	readonly StringWriter output = new StringWriter();
	readonly string prefs = Path.GetTempFileName();

	public Game(string scene, string savedPrefs = "")
	{
		// Saved settings are given space-separated, as "SelectLevel=2 openLevel=1", and the file
		// holds one key=value per line.
		File.WriteAllText(prefs, savedPrefs.Replace(' ', '\n'));
		Restart(scene);
	}

	// The app closed and started again at that scene, with the same PlayerPrefs file.
	public void Restart(string scene)
	{
		// This is set before Start, so the restarted scene reads the same file that the earlier
		// run wrote.
		Environment.SetEnvironmentVariable("PLAYERPREFS", prefs);
		Engine.Reset();
		Engine.Out = output;
		Assert.True(Host.Start(scene));
	}

	// The lines that these commands printed.
	public string Play(params string[] commands)
	{
		// The length is taken before the commands run, so only what they print is returned.
		int from = output.GetStringBuilder().Length;
		foreach (string c in commands) Host.Run(c);
		return output.ToString().Substring(from);
	}

	public string All => output.ToString();

	// Frame by frame until the condition holds; false if it never did in that much game time.
	public bool Until(Func<bool> condition, float seconds)
	{
		// There are 60 frames to a game second, each a wait of 0.0167 s; for example, 2 seconds
		// gives 120 frames.
		for (int i = 0; i < seconds * 60; i++)
		{
			if (condition()) return true;
			Play("wait 0.0167");
		}
		// The condition is checked once more after the last frame's wait.
		return condition();
	}

	// Tilts the phone toward the lowest falling item with one of these tags, frame by frame, until stop holds.
	public string Catch(float seconds, Func<bool> stop, params string[] tags)
	{
		int from = output.GetStringBuilder().Length;
		Until(() =>
		{
			GameObject nabe = GameObject.FindWithTag("Player");
			// Only items still above the nabe (greater z) count, and the lowest of them is the one
			// chased.
			GameObject item = nabe ? Engine.Active().Where(g => tags.Contains(g.tag) && g.transform.position.z > nabe.transform.position.z)
				.OrderBy(g => g.transform.position.z).FirstOrDefault() : null;
			float dx = item ? item.transform.position.x - nabe.transform.position.x : 0;
			// Full tilt comes once the item is 0.125 or more away; a dx of 0.05 gives tilt 0.4.
			// InvariantCulture keeps the decimal point a dot.
			Play("tilt " + Math.Clamp(dx * 8, -1, 1).ToString(CultureInfo.InvariantCulture));
			return stop();
		}, seconds);
		return output.ToString().Substring(from);
	}

	/// <summary>
	/// A key that is missing gives 0, and a key that appears twice throws.
	/// </summary>
	public int Pref(string key) => File.ReadAllLines(prefs).Where(l => l.StartsWith(key + "=")).Select(l => int.Parse(l.Split('=')[1])).SingleOrDefault();

	/// <summary>
	/// The leading space and the newline make the line match up to its end, and removing "\r" lets
	/// Windows line ends match.
	/// </summary>
	public static void Has(string printed, string line) => Assert.Contains(" " + line + "\n", printed.Replace("\r", ""));

	public static void Lacks(string printed, string line) => Assert.DoesNotContain(" " + line + "\n", printed.Replace("\r", ""));

	public static GameObject Find(string name) => GameObject.Find(name);

	public void Dispose()
	{
		Engine.Reset();
		Engine.Out = Console.Out;
		File.Delete(prefs);
	}
}
