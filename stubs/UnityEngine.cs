// Stand-in for the Unity engine (namespace UnityEngine): only the members that the game's scripts
// call, keeping the engine rules they rely on (see DESIGN.md), plus Engine, the frame loop and scene
// registry that the host drives. Nothing is drawn or heard: what would be is kept for the host to print.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using N = System.Numerics;

namespace UnityEngine {
	public struct Vector2 {
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public override string ToString() => $"({x:0.##}, {y:0.##})";
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 forward => new Vector3(0, 0, 1);
		public static Vector3 left => new Vector3(-1, 0, 0);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 v, float f) => new Vector3(v.x * f, v.y * f, v.z * f);
		public static implicit operator N.Vector3(Vector3 v) => new N.Vector3(v.x, v.y, v.z);
		public static implicit operator Vector3(N.Vector3 v) => new Vector3(v.X, v.Y, v.Z);
		public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})";
	}

	public struct Color {
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public override string ToString() => $"({r:0.##}, {g:0.##}, {b:0.##})";
	}

	public struct Rect {
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public bool Contains(Vector2 p) => p.x >= x && p.x < x + width && p.y >= y && p.y < y + height;
		public override string ToString() => $"({x:0.#}, {y:0.#}, {width:0.#}, {height:0.#})";
	}

	public class Object {
		internal bool destroyed;
		public virtual string name { get; set; }

		public static void Destroy(Object obj) {
			// Destroy takes effect at once here, removing the object and its children from
			// Engine.objects, unlike Unity, which destroys at the end of the current frame.
			if (obj is GameObject go) go.Remove();
			else if (obj is Component c) { c.destroyed = true; c.gameObject.components.Remove(c); }
		}

		// Keeps the object (or the component's object) through scene loads.
		public static void DontDestroyOnLoad(Object obj) {
			GameObject go = obj is Component c ? c.gameObject : obj as GameObject;
			if (go != null) go.kept = true;
		}
	}

	public sealed class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		internal bool self = true, kept;
		public string tag = "Untagged";
		public Transform transform { get; }

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public bool activeInHierarchy => self && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public bool active { get => activeInHierarchy; set => SetActive(value, false); }
		public void SetActiveRecursively(bool state) => SetActive(state, true);

		// What becomes active wakes (Awake once, then OnEnable), as in Unity.
		void SetActive(bool value, bool recursive) {
			List<GameObject> tree = Tree().ToList(), asleep = tree.Where(g => !g.activeInHierarchy).ToList();
			foreach (GameObject g in recursive ? tree : new List<GameObject> { this }) g.self = value;
			foreach (GameObject g in asleep) foreach (Component c in g.components.ToArray()) Engine.Enable(c);
		}

		internal IEnumerable<GameObject> Tree() => new[] { this }.Concat(transform.children.SelectMany(t => t.gameObject.Tree()));

		internal void Remove() {
			foreach (GameObject g in Tree().ToList()) {
				g.destroyed = true;
				g.components.ForEach(c => c.destroyed = true);
				Engine.objects.Remove(g);
			}
			transform.SetParent(null);
		}

		public T AddComponent<T>() where T : Component, new() {
			T c = new T { gameObject = this };
			components.Add(c);
			Engine.Enable(c);
			return c;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public T[] GetComponents<T>() => components.OfType<T>().ToArray();
		public T GetComponentInChildren<T>() => GetComponentsInChildren<T>().FirstOrDefault();
		public T[] GetComponentsInChildren<T>() => Tree().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToArray();

		// Calls the named method, private too, on each script of the object.
		public void SendMessage(string methodName, object value = null) {
			// A name that no script has does nothing here, unlike Unity's SendMessage, whose
			// default options log an error when no receiver is found.
			foreach (MonoBehaviour mb in GetComponents<MonoBehaviour>()) Engine.Call(mb, methodName, value);
		}

		// Active objects only; a name with '/' is a path that ends at the object.
		public static GameObject Find(string name) {
			string[] path = name.Split('/');
			return Engine.objects.FirstOrDefault(g => g.activeInHierarchy && g.Matches(path, path.Length - 1));
		}

		bool Matches(string[] path, int i) => name == path[i] && (i == 0 || transform.parent != null && transform.parent.gameObject.Matches(path, i - 1));
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
	}

	public class Transform : Component, IEnumerable {
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public N.Quaternion localRotation = N.Quaternion.Identity;
		public Transform parent { get; private set; }

		N.Matrix4x4 World => N.Matrix4x4.CreateScale(localScale) * N.Matrix4x4.CreateFromQuaternion(localRotation) * N.Matrix4x4.CreateTranslation(localPosition) * (parent?.World ?? N.Matrix4x4.Identity);
		N.Quaternion rotation => parent == null ? localRotation : parent.rotation * localRotation;

		public Vector3 position {
			get => World.Translation;
			set { N.Matrix4x4.Invert(parent?.World ?? N.Matrix4x4.Identity, out N.Matrix4x4 toLocal); localPosition = N.Vector3.Transform(value, toLocal); }
		}

		// Along the object's own axes.
		public void Translate(float x, float y, float z) => position = N.Vector3.Add(position, N.Vector3.Transform(new N.Vector3(x, y, z), rotation));

		// Degrees about the object's own axes, z then x then y, as Unity's Euler angles.
		public void Rotate(float xAngle, float yAngle, float zAngle) => localRotation = N.Quaternion.Normalize(localRotation * N.Quaternion.CreateFromYawPitchRoll(yAngle * Mathf.Deg2Rad, xAngle * Mathf.Deg2Rad, zAngle * Mathf.Deg2Rad));
		public void Rotate(Vector3 eulerAngles) => Rotate(eulerAngles.x, eulerAngles.y, eulerAngles.z);

		// Keeps the local position, as SetParent(parent, false).
		public void SetParent(Transform p) {
			parent?.children.Remove(this);
			parent = p;
			p?.children.Add(this);
		}

		public IEnumerator GetEnumerator() => children.GetEnumerator();
	}

	public class MonoBehaviour : Component {
		internal bool awoken, started;

		public void StartCoroutine(string methodName) => Engine.StartRoutine(this, (IEnumerator)Engine.Call(this, methodName));
		public void Invoke(string methodName, float time) => InvokeRepeating(methodName, time, 0);
		public void InvokeRepeating(string methodName, float time, float repeatRate) => Engine.timers.Add(new Engine.Timer { owner = this, method = methodName, due = Time.time + time, rate = repeatRate });
	}

	public class Collider : Component { }
	public class Camera : Component {
		public static Camera main => Engine.objects.Where(g => g.activeInHierarchy && g.tag == "MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null);
	}
	public class Light : Component { public float intensity = 1; }
	public class TextMesh : Component { public string text = ""; }
	public class Material : Object { public Vector2 mainTextureOffset; }
	public class Renderer : Component { public Material material; }
	public class AudioSource : Component {
		public bool isPlaying { get; private set; }
		/// <summary>
		/// isPlaying stays true once set, since nothing plays, unlike Unity, where it turns false
		/// when the clip ends.
		/// </summary>
		public void Play() => isPlaying = true;
	}
	public static class AudioListener { public static float volume = 1; }
	public class Animation : Component {
		public string clip;
		public void Play(string animation) => clip = animation;
	}
	public class ParticleEmitter : Component {
		public int emitted;
		public void Emit() => emitted++;
	}
	public class GUIStyle { }
	public class WaitForSeconds {
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
	public enum KeyCode { None, Space }

	public static class Input {
		public static bool GetKey(KeyCode key) => Engine.key == key;
	}

	public static class Screen {
		/// <summary>
		/// width and height are plain fields that the host sets, unlike Unity, where they are
		/// read-only properties reporting the screen.
		/// </summary>
		public static int width = 800, height = 480, sleepTimeout;
	}

	public static class SleepTimeout {
		public const int NeverSleep = -1;
	}

	public static class Time {
		/// <summary>
		/// A fixed 0.02 s per frame, unlike Unity, where the frame time varies; so Time.time is
		/// exactly frame * 0.02, which is 1 s after 50 frames.
		/// </summary>
		public static float deltaTime => 0.02f;
		public static float time => Engine.frame * deltaTime;
	}

	public static class Mathf {
		public const float Deg2Rad = MathF.PI / 180;
		public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0, 1);
	}

	public static class Random {
		static readonly System.Random random = new System.Random();
		/// <summary>
		/// max is never returned, since NextDouble is below 1, unlike Unity's float Range, which
		/// includes max.
		/// </summary>
		public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
	}

	public static class Debug {
		public static void Log(object message) => Engine.Print(message?.ToString());
	}

	public static class Application {
		public static string loadedLevelName { get; internal set; }

		// Happens at the end of the frame; an unknown scene is logged and nothing loads.
		public static void LoadLevel(string name) {
			if (Engine.scenes.ContainsKey(name)) Engine.pending = name;
			else Debug.Log($"Level '{name}' couldn't be loaded because it has not been added to the build settings.");
		}

		public static void Quit() {
			Engine.Print("quit");
			Engine.quit = true;
		}
	}

	// Saved in a text file in the program's folder, one "key<TAB>value" a line.
	public static class PlayerPrefs {
		static readonly string file = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
		static Dictionary<string, string> prefs;

		public static Dictionary<string, string> all => prefs ??= File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split('\t', 2)).ToDictionary(p => p[0], p => p[1]) : new Dictionary<string, string>();
		public static bool HasKey(string key) => all.ContainsKey(key);
		public static int GetInt(string key) => int.TryParse(GetString(key), out int value) ? value : 0;
		public static string GetString(string key) => all.TryGetValue(key, out string value) ? value : "";
		public static void SetInt(string key, int value) => SetString(key, value.ToString());
		/// <summary>
		/// Each change is written to the file at once, unlike Unity, which writes prefs to disk on
		/// PlayerPrefs.Save or when the application quits.
		/// </summary>
		public static void SetString(string key, string value) { all[key] = value; Save(); }
		public static void DeleteAll() { all.Clear(); Save(); }
		static void Save() => File.WriteAllLines(file, all.Select(p => p.Key + "\t" + p.Value));
	}

	// Finds the file under the program's Resources folder; a .mat gives a Material of that name.
	public static class Resources {
		/// <summary>
		/// Any asset other than a .mat gives null here, unlike Unity, which loads any asset type
		/// from Resources.
		/// </summary>
		public static Object Load(string path) => File.Exists(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".mat")) ? new Material { name = Path.GetFileName(path) } : null;
	}

	public static class GUI {
		static Vector2 group;

		// True when the host's pending click falls inside it; the click is then used up.
		public static bool Button(Rect position, string text) {
			Rect r = Draw("Button", position, text);
			if (Engine.click is not Vector2 click || !r.Contains(click)) return false;
			Engine.click = null;
			return true;
		}

		public static void Box(Rect position, string text, GUIStyle style) => Draw("Box", position, text);
		public static void Label(Rect position, string text, GUIStyle style) => Draw("Label", position, text);
		/// <summary>
		/// Groups do not nest here: a second BeginGroup replaces the offset, EndGroup resets it to
		/// zero, and nothing is clipped, unlike Unity, where groups nest and clip their contents.
		/// </summary>
		public static void BeginGroup(Rect position) => group = new Vector2(position.x, position.y);
		public static void EndGroup() => group = new Vector2();

		static Rect Draw(string what, Rect r, string text) {
			r = new Rect(r.x + group.x, r.y + group.y, r.width, r.height);
			Engine.drawn.Add($"{what} {r} \"{text}\"");
			return r;
		}
	}

	/// <summary>
	/// The host's side of the stand-in: the objects of the open scenes, the scenes it can build, and
	/// the frames (0.02 s each): Start before the first Update, then FixedUpdate, Update, coroutines
	/// and Invoke timers, LateUpdate, OnGUI, and a pending scene load last.
	/// </summary>
	public static class Engine {
		public static readonly List<GameObject> objects = new List<GameObject>();
		public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		public static readonly List<string> drawn = new List<string>();
		public static int frame;
		public static Vector2? click;
		public static KeyCode key;
		public static bool quit;
		internal static string pending;
		internal static readonly List<Timer> timers = new List<Timer>();
		static readonly List<Routine> routines = new List<Routine>();

		internal class Timer { public MonoBehaviour owner; public string method; public float due, rate; }
		class Routine { public MonoBehaviour owner; public IEnumerator steps; public float wake; public int frame; }

		public static void Print(string line) => Console.WriteLine(line);

		// Clears everything, kept objects too, and opens the scene.
		public static void Open(string scene) {
			objects.Where(g => g.transform.parent == null).ToList().ForEach(g => g.Remove());
			timers.Clear();
			routines.Clear();
			drawn.Clear();
			frame = 0;
			quit = false;
			click = null;
			Application.LoadLevel(scene);
			if (pending != null) Load();
		}

		public static void Frame() {
			frame++;
			List<MonoBehaviour> live = objects.Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<MonoBehaviour>()).ToList();
			foreach (MonoBehaviour mb in live.Where(m => !m.started)) {
				if (!Alive(mb)) continue;
				mb.started = true;
				Call(mb, "Start");
			}
			Phase(live, "FixedUpdate");
			Phase(live, "Update");
			foreach (Routine r in routines.ToList()) {
				if (r.owner.destroyed) routines.Remove(r);
				else if (frame > r.frame && Time.time >= r.wake) Step(r);
			}
			foreach (Timer t in timers.ToList()) {
				if (t.owner.destroyed) timers.Remove(t);
				else if (Time.time >= t.due) {
					if (t.rate > 0) t.due += t.rate;
					else timers.Remove(t);
					Call(t.owner, t.method);
				}
			}
			Phase(live, "LateUpdate");
			drawn.Clear();
			Phase(live, "OnGUI");
			click = null;
			if (pending != null) Load();
		}

		static bool Alive(MonoBehaviour mb) => !mb.destroyed && mb.gameObject.activeInHierarchy;

		static void Phase(List<MonoBehaviour> live, string method) {
			foreach (MonoBehaviour mb in live) if (mb.started && Alive(mb)) Call(mb, method);
		}

		// Every object goes but those kept with DontDestroyOnLoad; then the scene's objects are built.
		static void Load() {
			string scene = pending;
			pending = null;
			objects.Where(g => g.transform.parent == null && !g.kept).ToList().ForEach(g => g.Remove());
			Application.loadedLevelName = scene;
			Print("scene: " + scene);
			scenes[scene]();
		}

		internal static void Enable(Component c) {
			if (c is not MonoBehaviour mb || !Alive(mb)) return;
			if (!mb.awoken) {
				mb.awoken = true;
				Call(mb, "Awake");
			}
			if (Alive(mb)) Call(mb, "OnEnable");
		}

		internal static object Call(MonoBehaviour mb, string name, object value = null) {
			MethodInfo m = mb.GetType().GetMethod(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
			if (m == null) return null;
			ParameterInfo[] p = m.GetParameters();
			return m.Invoke(mb, p.Length == 0 ? null : new[] { Convert.ChangeType(value, p[0].ParameterType, CultureInfo.InvariantCulture) });
		}

		internal static void StartRoutine(MonoBehaviour owner, IEnumerator steps) {
			Routine r = new Routine { owner = owner, steps = steps };
			routines.Add(r);
			Step(r);
		}

		static void Step(Routine r) {
			if (!r.steps.MoveNext()) {
				routines.Remove(r);
				return;
			}
			r.frame = frame;
			r.wake = Time.time + ((r.steps.Current as WaitForSeconds)?.seconds ?? 0);
		}
	}
}
