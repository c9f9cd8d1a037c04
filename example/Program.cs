// The program's start: builds the first scene, then reads one command a line (see README.md).
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Host
{
	/// <summary>
	/// Scenes.Register must run before Engine.Begin, which is handed a scene name and the
	/// Persistent builder; a false result makes Main exit with code 1.
	/// </summary>
	public static bool Start(string scene)
	{
		Scenes.Register();
		return Engine.Begin(scene, Scenes.Persistent);
	}

	// Plays one typed command; false once the app is closed.
	public static bool Run(string line)
	{
		// At most two pieces: "tap Stage1" gives the command tap and the argument Stage1, and any
		// further spaces stay inside the argument.
		string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0 || words[0].StartsWith("#")) return true;
		string arg = words.Length > 1 ? words[1].Trim() : "";
		try
		{
			switch (words[0])
			{
				case "tap":
					GameObject target = GameObject.FindWithTag(arg);
					if (!target) throw new ArgumentException("no active object tagged " + arg);
					// The camera looks straight down, so the object's world x and z become the
					// screen point; the press and the release each get one frame.
					Input.mousePosition = new Vector3(target.transform.position.x, target.transform.position.z, 0);
					Input.mouseDown = true;
					Engine.Step();
					Input.mouseDown = false;
					Input.mouseUp = true;
					Engine.Step();
					Input.mouseUp = false;
					break;
				case "swipe":
					Input.touches = new[] { new Touch { phase = TouchPhase.Moved, deltaPosition = new Vector2(Number(arg), 0) } };
					Engine.Step();
					Input.touches = new Touch[0];
					break;
				case "tilt":
					Input.acceleration = new Vector3(Number(arg), 0, 0);
					break;
				case "key":
					Input.keyDown = arg == "Escape" || arg == "Menu" ? Enum.Parse<KeyCode>(arg) : throw new ArgumentException("no key " + arg);
					Engine.Step();
					Input.keyDown = KeyCode.None;
					break;
				case "wait":
					// Sixty frames to a second: "wait 1.5" rounds to 90 and steps 90 times, while
					// zero or a negative time steps none.
					for (int i = (int)Math.Round(Number(arg) * 60); i > 0; i--) Engine.Step();
					break;
				case "suspend":
					Engine.Broadcast("OnApplicationPause", true);
					break;
				case "quit":
					Engine.Broadcast("OnApplicationQuit");
					return false;
				case "list":
					foreach (GameObject g in Engine.Active().ToList()) Engine.Print("list " + g.name + " " + g.tag + " " + g.transform.position);
					break;
				default:
					throw new ArgumentException("unknown command " + words[0]);
			}
		}
		catch (Exception e) when (e is ArgumentException || e is FormatException)
		{
			// Bad tags, keys, commands or numbers only print an error line and the app keeps
			// running; any other exception leaves Run.
			Engine.Print("error " + e.Message);
		}
		return true;
	}

	static float Number(string s) => float.Parse(s, CultureInfo.InvariantCulture);

	public static int Main(string[] args)
	{
		if (!Start(args.Length > 0 ? args[0] : "TopLogo")) return 1;
		string line;
		while ((line = Console.ReadLine()) != null)
			if (!Run(line)) return 0;
		// Input running out counts as quit, so OnApplicationQuit is still broadcast.
		Run("quit");
		return 0;
	}
}
