// Stand-in for the Unity engine's player loop (not Unity's code). The host (example/) registers one builder
// per scene, builds the first one, sets Input's fields and steps frames of 1/60 s of game time. Scripts get
// their messages by name (Awake, OnEnable, Main, Start, Update, OnDisable, OnTriggerEnter, ...), coroutines
// run as Unity's do, Destroy and scene loads take effect at the end of the frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>
		/// Every frame is exactly 1/60 s of game time times timeScale in this stub. In Unity,
		/// deltaTime follows the real frame time.
		/// </summary>
		const float FrameTime = 1 / 60f, Gravity = 9.81f;

		public static TextWriter Out = Console.Out;

		static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
		static readonly List<GameObject> scene = new List<GameObject>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<(Object obj, double due)> doomed = new List<(Object, double)>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();
		internal static readonly List<AsyncOperation> loading = new List<AsyncOperation>();
		static string nextScene;
		static bool building;
		static long frame;

		// One line for what a player would see or hear, after the game time in seconds.
		public static void Print(string line) => Out.WriteLine(Time.time.ToString("0.00", CultureInfo.InvariantCulture) + " " + line);

		public static void Register(string sceneName, Action builder) => builders[sceneName] = builder;

		// Back to a program's start: no objects, time 0, the fixed random seed, PlayerPrefs read again.
		public static void Reset()
		{
			foreach (GameObject g in scene.ToList()) Remove(g);
			coroutines.Clear();
			doomed.Clear();
			contacts.Clear();
			loading.Clear();
			nextScene = null;
			frame = 0;
			Time.now = Time.delta = Time.levelStart = 0;
			Time.timeScale = 1;
			// The seed is always 1 here, so runs repeat. Unity seeds its generator from an
			// arbitrary value at start.
			Random.rng = new System.Random(1);
			PlayerPrefs.Forget();
			Input.mouseDown = Input.mouseUp = false;
			Input.keyDown = KeyCode.None;
			Input.acceleration = Vector3.zero;
			Input.touches = new Touch[0];
		}

		// Builds the first scene, after what `before` creates (the objects that live across scenes), and wakes it.
		public static bool Begin(string sceneName, Action before)
		{
			if (!builders.TryGetValue(sceneName, out Action build))
			{
				Print("error unknown scene " + sceneName);
				return false;
			}
			Build(sceneName, () => { before(); build(); });
			return true;
		}

		// Keeps an object and its children out of the scene, as a prefab to Instantiate.
		public static T Prefab<T>(T obj) where T : Object
		{
			foreach (GameObject g in Tree(obj as GameObject ?? (obj as Component).gameObject))
			{
				g.live = false;
				scene.Remove(g);
			}
			return obj;
		}

		// A message to every running behaviour (OnApplicationPause, OnApplicationQuit).
		public static void Broadcast(string message, params object[] args)
		{
			foreach (MonoBehaviour b in Running()) if (IsRunning(b)) Send(b, message, args);
		}

		// One frame: physics, Start, Update, coroutines (in the order they were started), then Destroy and the scene load.
		public static void Step()
		{
			frame++;
			Time.delta = FrameTime * Time.timeScale;
			Time.now += Time.delta;
			Move();
			foreach (MonoBehaviour b in Running())
				if (!b.started && IsRunning(b)) { b.started = true; Send(b, "Start"); }
			foreach (MonoBehaviour b in Running())
				if (b.started && IsRunning(b)) Send(b, "Update");
			foreach (Coroutine c in coroutines.ToList())
				if (!c.done && c.frame != frame && Ready(c)) Advance(c);
			coroutines.RemoveAll(c => c.done);
			foreach (var d in doomed.Where(d => d.due <= Time.now + 1e-6).ToList())
			{
				doomed.Remove(d);
				DestroyNow(d.obj);
			}
			if (nextScene != null) Load();
		}

		internal static void Add(GameObject go)
		{
			go.live = true;
			scene.Add(go);
		}

		public static IEnumerable<GameObject> Active() => scene.Where(g => g.activeInHierarchy);

		static IEnumerable<GameObject> Tree(GameObject go) => new[] { go }.Concat(go.transform.children.SelectMany(t => Tree(t.gameObject)));

		static List<MonoBehaviour> Running() => Active().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();

		static bool IsRunning(MonoBehaviour b) => !b.destroyed && b.awoken && b.enabled && b.gameObject.live && b.gameObject.activeInHierarchy;

		internal static void SetActive(GameObject go, bool value, bool recursive)
		{
			List<GameObject> tree = Tree(go).ToList();
			List<bool> before = tree.Select(g => g.activeInHierarchy).ToList();
			foreach (GameObject g in recursive ? tree : tree.Take(1)) g.selfActive = value;
			if (building || !go.live) return;
			for (int i = 0; i < tree.Count; i++)
			{
				bool now = tree[i].activeInHierarchy;
				if (now && !before[i]) Activate(tree[i]);
				else if (!now && before[i]) Deactivate(tree[i]);
			}
		}

		// The first time: Awake, OnEnable, then Main (UnityScript's body); later: OnEnable.
		static void Activate(GameObject go)
		{
			foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList())
			{
				if (b.destroyed || !go.activeInHierarchy) continue;
				if (b.awoken)
				{
					Send(b, "OnEnable");
					continue;
				}
				b.awoken = true;
				Send(b, "Awake");
				Send(b, "OnEnable");
				Send(b, "Main");
			}
			foreach (AudioSource a in go.components.OfType<AudioSource>())
				if (a.playOnAwake) a.Play();
		}

		static void Deactivate(GameObject go)
		{
			foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList())
			{
				Stop(b);
				if (b.awoken) Send(b, "OnDisable");
			}
		}

		static void Stop(MonoBehaviour b)
		{
			foreach (Coroutine c in coroutines) if (ReferenceEquals(c.owner, b)) c.done = true;
		}

		// Calls the message by name, public or not; an IEnumerator that it returns runs as a coroutine.
		internal static void Send(MonoBehaviour b, string message, params object[] args)
		{
			if (!methods.TryGetValue((b.GetType(), message), out MethodInfo m))
				methods[(b.GetType(), message)] = m = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null) return;
			object result;
			try
			{
				result = m.Invoke(b, m.GetParameters().Length == 0 ? null : args);
			}
			catch (TargetInvocationException e)
			{
				Error(e.InnerException);
				return;
			}
			if (result is IEnumerator routine) StartCoroutine(b, routine);
		}

		static void Error(Exception e) => Print("error " + e.GetType().Name + ": " + e.Message + " in " + e.TargetSite?.DeclaringType?.Name + "." + e.TargetSite?.Name);

		// Runs to the first yield before it returns.
		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine c = new Coroutine { routine = routine, owner = owner };
			Advance(c);
			if (!c.done) coroutines.Add(c);
			return c;
		}

		static void Advance(Coroutine c)
		{
			c.frame = frame;
			try
			{
				c.done = !c.routine.MoveNext();
			}
			catch (Exception e)
			{
				Error(e);
				c.done = true;
			}
			if (c.done) return;
			c.waitFor = c.routine.Current;
			if (c.waitFor is WaitForSeconds w) c.until = Time.now + w.seconds;
		}

		static bool Ready(Coroutine c)
		{
			switch (c.waitFor)
			{
				case WaitForSeconds _: return Time.now >= c.until - 1e-6;
				case Coroutine other: return other.done;
				case AsyncOperation op: return op.isDone;
				default: return true;
			}
		}

		// Rigidbodies move; a collider that starts to overlap another (one side with a Rigidbody) gets OnTriggerEnter.
		static void Move()
		{
			foreach (Rigidbody r in Active().Select(g => g.GetComponent<Rigidbody>()).Where(r => r).ToList())
			{
				// Gravity pulls along -z in this stub, unlike Unity, whose default gravity pulls
				// along -y.
				if (r.useGravity) r.velocity.z -= Gravity * Time.deltaTime;
				r.transform.position += r.velocity * Time.deltaTime;
			}
			List<Collider> colliders = Active().Select(g => g.GetComponent<Collider>()).Where(c => c).ToList();
			List<bool> moving = colliders.Select(c => (bool)c.GetComponent<Rigidbody>()).ToList();
			HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
					if ((moving[i] || moving[j]) && colliders[i].Overlaps(colliders[j])) touching.Add((colliders[i], colliders[j]));
			List<(Collider, Collider)> entered = touching.Where(p => !contacts.Contains(p)).ToList();
			contacts = touching;
			foreach ((Collider a, Collider b) in entered)
			{
				Trigger(a, b);
				Trigger(b, a);
			}
		}

		static void Trigger(Collider c, Collider other)
		{
			if (!c || !other) return;
			foreach (MonoBehaviour b in c.gameObject.components.OfType<MonoBehaviour>().ToList())
				if (IsRunning(b)) Send(b, "OnTriggerEnter", other);
		}

		internal static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject root = CloneTree(source, map);
			foreach (Component c in map.Values.OfType<Component>()) Relink(c, map);
			root.transform.parent = null;
			Vector3 shift = position - source.transform.position;
			List<GameObject> made = Tree(root).ToList();
			foreach (GameObject g in made)
			{
				g.transform.position += shift;
				Add(g);
			}
			root.transform.rotation = rotation;
			if (!building) foreach (GameObject g in made) if (g.activeInHierarchy) Activate(g);
			return map[original];
		}

		static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
		{
			GameObject go = GameObject.Clone(source);
			go.name = source.name + "(Clone)";
			map[source] = go;
			foreach (Component c in source.components)
			{
				Component copy = (Component)c.Copy();
				map[c] = copy;
				go.components.Add(copy);
			}
			go.SetTransform((Transform)map[source.transform]);
			go.transform.children = source.transform.children.Select(t => CloneTree(t.gameObject, map).transform).ToList();
			return go;
		}

		// Every field of the copy that points into the copied objects points at the copy; arrays are copied.
		static void Relink(Component c, Dictionary<Object, Object> map)
		{
			for (Type t = c.GetType(); t != typeof(Object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object value = f.GetValue(c);
					if (value is Object o && map.TryGetValue(o, out Object n)) f.SetValue(c, n);
					else if (value is System.Array array)
					{
						System.Array copy = (System.Array)array.Clone();
						for (int i = 0; i < copy.Length; i++)
							if (copy.GetValue(i) is Object e && map.TryGetValue(e, out Object m)) copy.SetValue(m, i);
						f.SetValue(c, copy);
					}
				}
			if (c is MonoBehaviour b) b.awoken = b.started = false;
			if (c is Renderer r) r.Copied();
		}

		internal static void Destroy(Object obj, float t)
		{
			if (obj) doomed.Add((obj, Time.now + t));
		}

		static void DestroyNow(Object obj)
		{
			if (!obj) return;
			if (obj is GameObject go)
			{
				go.transform.parent = null;
				Unload(Tree(go).ToList());
			}
			else if (obj is Component c)
			{
				if (c is MonoBehaviour b)
				{
					Stop(b);
					if (b.awoken && c.gameObject.activeInHierarchy) Send(b, "OnDisable");
				}
				c.gameObject.components.Remove(c);
				c.destroyed = true;
			}
			else obj.destroyed = true;
		}

		// The active ones get OnDisable first, then all are removed.
		static void Unload(List<GameObject> objects)
		{
			foreach (GameObject g in objects.Where(g => g.live && g.activeInHierarchy).ToList()) Deactivate(g);
			foreach (GameObject g in objects) Remove(g);
		}

		static void Remove(GameObject g)
		{
			g.destroyed = true;
			g.live = false;
			scene.Remove(g);
			foreach (Component c in g.components)
			{
				c.destroyed = true;
				if (c is MonoBehaviour b) Stop(b);
			}
		}

		internal static void LoadLevel(string name) => nextScene = name;

		// Every object not kept by DontDestroyOnLoad is disabled and removed; the builder makes the new scene.
		static void Load()
		{
			string name = nextScene;
			nextScene = null;
			if (!builders.TryGetValue(name, out Action build))
			{
				Print("error unknown scene " + name);
				return;
			}
			Unload(scene.Where(g => !Kept(g)).ToList());
			Time.levelStart = Time.now;
			Build(name, build);
			foreach (AsyncOperation op in loading) op.isDone = true;
			loading.Clear();
		}

		static bool Kept(GameObject g) => g.kept || (g.transform.parent != null && Kept(g.transform.parent.gameObject));

		static void Build(string name, Action build)
		{
			int first = scene.Count;
			building = true;
			try
			{
				build();
			}
			finally
			{
				building = false;
			}
			Print("scene " + name);
			foreach (GameObject g in scene.Skip(first).ToList())
				if (g.live && g.activeInHierarchy) Activate(g);
		}
	}
}
