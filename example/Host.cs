// The example host: does Unity's player part for the game's scripts. It opens a scene on a screen of
// the given size, runs a second of frames, then reads commands, one a line (see README.md).
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using N = System.Numerics;

public static class Host {
	public static void Main(string[] args) {
		Open(args.Length > 0 ? args[0] : "starter", args.Length > 2 ? int.Parse(args[1]) : 800, args.Length > 2 ? int.Parse(args[2]) : 480);
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null) Do(line);
	}

	public static void Open(string scene, int width = 800, int height = 480) {
		Screen.width = width;
		Screen.height = height;
		Scenes.Register();
		Engine.Open(scene);
		Run(1);
	}

	// Frames for that many seconds of game time, until the game quits; a held key lasts one frame.
	public static void Run(float seconds) {
		for (int i = 0; i < Math.Round(seconds / Time.deltaTime) && !Engine.quit; i++) {
			Engine.Frame();
			Engine.key = KeyCode.None;
		}
	}

	public static void Do(string line) {
		string[] a = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		switch (a.FirstOrDefault()) {
			case null: return;
			case "show": Engine.Print(Show()); return;
			case "wait": Run(float.Parse(a[1], CultureInfo.InvariantCulture)); return;
			case "tap":
				ObserverCollider collider = GameObject.Find(a[1])?.GetComponent<ObserverCollider>();
				if (collider == null) Engine.Print("nothing to tap: " + a[1]);
				collider?.Press();
				collider?.Release();
				break;
			case "click": Engine.click = new Vector2(float.Parse(a[1], CultureInfo.InvariantCulture), float.Parse(a[2], CultureInfo.InvariantCulture)); break;
			case "key": Engine.key = Enum.Parse<KeyCode>(a[1]); break;
			case "send": GameObject.Find(a[1])?.SendMessage(a[2], a.ElementAtOrDefault(3)); break;
			case "reward": AdNetwork.reward = int.Parse(a[1]); break;
			default: Engine.Print("unknown command: " + line); return;
		}
		Run(1);
	}

	// The screen as text: scene, volume, each active object and its parts, the GUI, the saved prefs.
	public static string Show() {
		StringBuilder s = new StringBuilder($"scene: {Application.loadedLevelName}, volume {AudioListener.volume}\n");
		foreach (GameObject g in Engine.objects.Where(g => g.activeInHierarchy && g.transform.parent == null)) Describe(s, g.transform, "");
		foreach (string drawn in Engine.drawn) s.Append("gui: " + drawn + "\n");
		return s.Append("prefs:" + string.Concat(PlayerPrefs.all.Select(p => $" {p.Key}={p.Value}"))).ToString();
	}

	static void Describe(StringBuilder s, Transform t, string indent) {
		s.Append($"{indent}{t.name} at {t.position} scale {t.localScale}{Turn(t.localRotation)}");
		foreach (Component c in t.gameObject.GetComponents<Component>()) s.Append(Part(c));
		s.Append('\n');
		foreach (Transform child in t) if (child.gameObject.activeInHierarchy) Describe(s, child, indent + "  ");
	}

	static string Turn(N.Quaternion q) {
		if (q.X + q.Y + q.Z < 0) q = N.Quaternion.Negate(q);
		float sin = MathF.Sqrt(Math.Max(0, 1 - q.W * q.W));
		return sin < 1e-4f ? "" : $" turned {2 * MathF.Acos(Math.Clamp(q.W, -1, 1)) / Mathf.Deg2Rad:0.#} about ({q.X / sin:0.##}, {q.Y / sin:0.##}, {q.Z / sin:0.##})";
	}

	static string Part(Component c) => c switch {
		TextMesh m => $", text \"{m.text}\"",
		Renderer { material: Material m } => $", material {m.name} offset {m.mainTextureOffset}",
		Light l => $", light {l.intensity:0.##}",
		AudioSource a => a.isPlaying ? ", playing" : "",
		Animation a => $", clip {a.clip}",
		exSpriteFont f => $", top {f.topColor} bottom {f.botColor}",
		exSpriteAnimation e => $", sprite animation {e.playing}",
		ParticleEmitter p => $", emitted {p.emitted}",
		NcEffectBehaviour n => $", effect speed {n.speedRate}",
		_ => ""
	};
}
