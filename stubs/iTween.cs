// Stand-in for the iTween plug-in: MoveTo (world position), ScaleTo and PunchScale over "time" seconds
// of frames, every ease run as linear; looptype loop repeats; at its end "oncomplete" is sent to
// "oncompletetarget" (else its own object) with "oncompleteparams". Keys it doesn't know are ignored.
// A new tween of the same kind on an object replaces the running one, as iTween does.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {
	public enum EaseType { linear, easeInOutCirc, easeInOutBack, easeOutBack, easeInBack, easeOutExpo, easeOutElastic }
	public enum LoopType { none, loop }

	string kind;
	Hashtable args;
	Vector3 from, to;
	float elapsed;

	public static Hashtable Hash(params object[] args) {
		Hashtable hash = new Hashtable();
		for (int i = 0; i < args.Length; i += 2) hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args) => Launch(target, "move", args, target.transform.position);
	public static void ScaleTo(GameObject target, Hashtable args) => Launch(target, "scale", args, target.transform.localScale);
	public static void PunchScale(GameObject target, Hashtable args) => Launch(target, "punch", args, new Vector3());

	static void Launch(GameObject target, string kind, Hashtable args, Vector3 keep) {
		foreach (iTween running in target.GetComponents<iTween>()) if (running.kind == kind) Destroy(running);
		iTween t = target.AddComponent<iTween>();
		t.kind = kind;
		t.args = args;
		t.from = kind == "move" ? target.transform.position : target.transform.localScale;
		t.to = new Vector3(Get(args, "x", keep.x), Get(args, "y", keep.y), Get(args, "z", keep.z));
	}

	static float Get(Hashtable args, string key, float otherwise) => args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;

	void Update() {
		elapsed += Time.deltaTime;
		float p = Math.Min(elapsed / Get(args, "time", 1), 1);
		// A punch swings about the start scale and dies away to it.
		Vector3 v = kind == "punch" ? from + to * (float)(Math.Sin(p * Math.PI * 2) * (1 - p)) : p < 1 ? from + (to - from) * p : to;
		if (kind == "move") transform.position = v;
		else transform.localScale = v;
		if (p < 1) return;
		if (args["looptype"] is LoopType.loop) {
			elapsed = 0;
			return;
		}
		Destroy(this);
		if (args["oncomplete"] is string method) (args["oncompletetarget"] as GameObject ?? gameObject).SendMessage(method, args["oncompleteparams"]);
	}
}
