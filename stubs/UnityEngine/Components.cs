// Stand-in for Unity's built-in components (not Unity's code). Nothing is drawn or heard: what a player
// would see or hear is printed as one line (Engine.Print).
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace UnityEngine
{
	// Looks straight down: the screen point (x, y) is the world point (x, z).
	public sealed class Camera : Behaviour
	{
		public float orthographicSize = 5;

		public static Camera main => Engine.Active().Where(g => g.tag == "MainCamera").Select(g => g.camera).FirstOrDefault(c => c);

		public Ray ScreenPointToRay(Vector3 position) => new Ray(new Vector3(position.x, transform.position.y, position.y), new Vector3(0, -1, 0));
	}

	public sealed class Material : Object
	{
		readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
		readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();

		public Material() { color = new Color(1, 1, 1, 1); }
		public Material(Material source)
		{
			name = source.name;
			colors = new Dictionary<string, Color>(source.colors);
			offsets = new Dictionary<string, Vector2>(source.offsets);
		}

		public Color color { get => GetColor("_Color"); set => SetColor("_Color", value); }
		public Color GetColor(string propertyName) => colors.TryGetValue(propertyName, out Color c) ? c : new Color(0, 0, 0, 0);
		public void SetColor(string propertyName, Color color) => colors[propertyName] = color;

		public Vector2 mainTextureOffset { get => GetTextureOffset("_MainTex"); set => SetTextureOffset("_MainTex", value); }
		public Vector2 GetTextureOffset(string propertyName) => offsets.TryGetValue(propertyName, out Vector2 v) ? v : Vector2.zero;
		public void SetTextureOffset(string propertyName, Vector2 offset) => offsets[propertyName] = offset;
	}

	public sealed class Renderer : Component
	{
		Material shared, own;
		public bool enabled = true;

		// material is this renderer's own copy of sharedMaterial, made on first use.
		public Material material => own ??= new Material(shared ?? new Material());
		public Material sharedMaterial { get => own ?? shared; set { shared = value; own = null; } }

		internal void Copied() { shared = sharedMaterial; own = null; }
	}

	public sealed class TextMesh : Component
	{
		string shown = "";
		public string text { get => shown; set { if (value != shown) Engine.Print("text " + name + " " + (value ?? "").Replace("\n", "\\n")); shown = value; } }
	}

	public sealed class GUIText : Behaviour
	{
		string shown = "";
		public string text { get => shown; set { if (value != shown) Engine.Print("text " + name + " " + (value ?? "").Replace("\n", "\\n")); shown = value; } }
	}

	public sealed class Light : Behaviour
	{
		public Color color = new Color(1, 1, 1, 1);
	}

	public sealed class ParticleEmitter : Component
	{
		public bool emit = true;
	}

	public sealed class ParticleAnimator : Component
	{
		public Color[] colorAnimation = new Color[5];
	}

	public sealed class AudioClip : Object
	{
	}

	public sealed class AudioSource : Behaviour
	{
		public float volume = 1;
		public bool playOnAwake;

		public void PlayOneShot(AudioClip clip, float volumeScale) => Engine.Print("sound " + clip?.name + " " + Number(volumeScale));
		public void Play() => Engine.Print("play " + name + " " + Number(volume));
		public void Stop() => Engine.Print("stop " + name);

		static string Number(float f) => f.ToString("0.###", CultureInfo.InvariantCulture);
	}

	// A box in x and z, size in world units around the object's position.
	public sealed class Collider : Component
	{
		public Vector3 size = Vector3.one;

		internal bool Holds(float x, float z) => Mathf.Abs(x - transform.position.x) <= size.x / 2 && Mathf.Abs(z - transform.position.z) <= size.z / 2;

		internal bool Overlaps(Collider o) =>
			Mathf.Abs(transform.position.x - o.transform.position.x) < (size.x + o.size.x) / 2 &&
			Mathf.Abs(transform.position.z - o.transform.position.z) < (size.z + o.size.z) / 2;
	}

	// Moves by its velocity every frame, plus gravity along -z (down the screen) where it uses gravity.
	public sealed class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool useGravity = true;
	}
}
