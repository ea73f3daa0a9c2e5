// Stand-in for the iTween animation plug-in: a small working tween. ScaleTo, MoveTo and PunchScale
// move the axes named in the hash to their targets over "time" after "delay", then send
// "oncomplete" to "oncompletetarget". Easing is linear; the ease and loop names are kept.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { easeOutElastic, easeOutBack, easeInBack, easeOutBounce, easeInOutBounce, easeInOutElastic }
	public enum LoopType { none }

	string kind;
	Hashtable args;
	float elapsed;
	Vector3 from, to;

	public static Hashtable Hash(params object[] pairs)
	{
		Hashtable h = new Hashtable();
		for (int i = 0; i + 1 < pairs.Length; i += 2) h[pairs[i]] = pairs[i + 1];
		return h;
	}

	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, "scale", args); }
	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, "move", args); }
	public static void PunchScale(GameObject target, Hashtable args) { Launch(target, "punch", args); }

	// A new tween of one kind replaces the one still running on that object.
	static void Launch(GameObject target, string kind, Hashtable args)
	{
		foreach (iTween old in target.GetComponentsInChildren<iTween>())
			if (old.gameObject == target && old.kind == kind) Destroy(old);
		iTween t = target.AddComponent<iTween>();
		t.kind = kind;
		t.args = args;
	}

	float Number(string key, float otherwise) { return args.ContainsKey(key) ? System.Convert.ToSingle(args[key]) : otherwise; }

	void Start()
	{
		from = kind == "move" ? transform.position : transform.localScale;
		to = new Vector3(Number("x", from.x), Number("y", from.y), Number("z", from.z));
		if (kind == "punch") to = from + to;
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		float duration = Number("time", 1), t = Mathf.Clamp01((elapsed - Number("delay", 0)) / duration);
		if (kind == "punch") t = t < 0.5f ? t * 2 : (1 - t) * 2;
		Vector3 now = from + (to - from) * t;
		if (kind == "move") transform.position = now; else transform.localScale = now;
		if (elapsed < Number("delay", 0) + duration) return;
		Destroy(this);
		if (args.ContainsKey("oncomplete"))
			((GameObject)(args["oncompletetarget"] ?? gameObject)).SendMessage((string)args["oncomplete"]);
	}
}
