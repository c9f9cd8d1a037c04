// Stand-in for Unity's runtime services (not Unity's code): Time, Input, Physics, Application,
// PlayerPrefs, Debug, Screen and the values a coroutine yields.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		internal static double now, delta, levelStart;
		public static float time => (float)now;
		public static float deltaTime => (float)delta;
		public static float timeSinceLevelLoad => (float)(now - levelStart);
		public static float timeScale { get; set; } = 1;
	}

	public enum KeyCode { None, Escape, Menu }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 deltaPosition;
	}

	// The host sets these fields for each frame: the touch screen, the tilt and the keys.
	public static class Input
	{
		public static Vector3 mousePosition;
		public static Vector3 acceleration;
		public static bool mouseDown, mouseUp;
		public static KeyCode keyDown;
		public static Touch[] touches = new Touch[0];

		public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;
		public static bool GetMouseButtonUp(int button) => button == 0 && mouseUp;
		public static bool GetKeyDown(KeyCode key) => key != KeyCode.None && key == keyDown;
		public static int touchCount => touches.Length;
		public static Touch GetTouch(int index) => touches[index];
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public struct RaycastHit
	{
		public Transform transform;
		public Vector3 point;
	}

	public struct LayerMask
	{
		public int value;
		public static implicit operator int(LayerMask mask) => mask.value;
		public static implicit operator LayerMask(int value) => new LayerMask { value = value };
	}

	public static class Physics
	{
		const int DefaultRaycastLayers = ~(1 << 2);

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance) => Raycast(ray, out hitInfo, distance, DefaultRaycastLayers);

		// The active collider under the ray's point, on a layer in the mask, the nearest to the camera (highest y) first.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance, int layerMask)
		{
			// Only the ray's origin x and z are tested here; the direction and the distance are
			// ignored, unlike Unity, which casts along the direction and stops at the distance.
			Collider best = Engine.Active()
				.Where(g => (layerMask & (1 << g.layer)) != 0)
				.Select(g => g.GetComponent<Collider>())
				.Where(c => c && c.Holds(ray.origin.x, ray.origin.z))
				.OrderByDescending(c => c.transform.position.y).FirstOrDefault();
			hitInfo = best ? new RaycastHit { transform = best.transform, point = new Vector3(ray.origin.x, best.transform.position.y, ray.origin.z) } : default;
			return best;
		}
	}

	public static class Application
	{
		public static void LoadLevel(string name) => Engine.LoadLevel(name);

		public static AsyncOperation LoadLevelAsync(string levelName)
		{
			Engine.LoadLevel(levelName);
			AsyncOperation op = new AsyncOperation();
			Engine.loading.Add(op);
			return op;
		}

		public static void OpenURL(string url) => Engine.Print("url " + url);
	}

	// Kept in a file across runs: the one named by PLAYERPREFS, else playerprefs.txt in the working folder.
	public static class PlayerPrefs
	{
		static Dictionary<string, int> values;

		static string Path => Environment.GetEnvironmentVariable("PLAYERPREFS") is string p && p != "" ? p : "playerprefs.txt";

		static Dictionary<string, int> Values => values ??= File.Exists(Path)
			? File.ReadAllLines(Path).Select(l => l.Split('=')).Where(p => p.Length == 2).ToDictionary(p => p[0], p => int.Parse(p[1]))
			: new Dictionary<string, int>();

		internal static void Forget() => values = null;

		public static int GetInt(string key) => Values.TryGetValue(key, out int v) ? v : 0;

		public static void SetInt(string key, int value)
		{
			Values[key] = value;
			File.WriteAllLines(Path, values.Select(p => p.Key + "=" + p.Value));
			Engine.Print("prefs " + key + "=" + value);
		}
	}

	public static class Debug
	{
		public static void Log(object message) => Engine.Print("log " + message);
		/// <summary>
		/// This stub draws nothing, unlike Unity, which shows the line in the Scene view.
		/// </summary>
		public static void DrawLine(Vector3 start, Vector3 end) { }
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Screen
	{
		/// <summary>
		/// This stub only stores the value; setting it has no effect on the device, unlike Unity,
		/// where NeverSleep keeps the screen on.
		/// </summary>
		public static int sleepTimeout { get; set; }
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class AsyncOperation
	{
		public bool isDone { get; internal set; }
	}

	// A running coroutine: what it waits for, and whether it has ended.
	public sealed class Coroutine
	{
		internal System.Collections.IEnumerator routine;
		internal MonoBehaviour owner;
		internal object waitFor;
		internal double until;
		internal long frame;
		internal bool done;
	}
}
