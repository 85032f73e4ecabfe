// Stand-in for the iTween tween library: Hash, MoveBy, MoveTo, RotateTo, Pause and Resume.
// Each tween is a component on its target that advances with Time.deltaTime.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public bool rotate, local, pingPong, paused;
	public Vector3 from, to;
	public float duration, elapsed;
	public string ease, oncomplete;

	public static Hashtable Hash(params object[] args)
	{
		var table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) table[args[i].ToString().ToLowerInvariant()] = args[i + 1];
		return table;
	}

	static float Get(Hashtable args, string key, float current)
	{
		return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : current;
	}

	static Vector3 Axes(Hashtable args, Vector3 current)
	{
		return new Vector3(Get(args, "x", current.x), Get(args, "y", current.y), Get(args, "z", current.z));
	}

	public static void MoveBy(GameObject target, Hashtable args)
	{
		Vector3 p = target.transform.position;
		Add(target, args, false, false, p, p + Axes(args, Vector3.zero));
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		Vector3 p = target.transform.position;
		Add(target, args, false, false, p, Axes(args, p));
	}

	// Takes the shorter way round on each axis.
	public static void RotateTo(GameObject target, Hashtable args)
	{
		bool local = args.ContainsKey("islocal") && (bool)args["islocal"];
		Vector3 a = local ? target.transform.localEulerAngles : target.transform.eulerAngles, b = Axes(args, a);
		Add(target, args, true, local, a, a + new Vector3(Shorter(b.x - a.x), Shorter(b.y - a.y), Shorter(b.z - a.z)));
	}

	static float Shorter(float d) { d = ((d % 360) + 540) % 360 - 180; return d; }

	public static void Pause(GameObject target) { foreach (iTween t in Tweens(target)) t.paused = true; }
	public static void Resume(GameObject target) { foreach (iTween t in Tweens(target)) t.paused = false; }

	static List<iTween> Tweens(GameObject target) { return target.components.OfType<iTween>().ToList(); }

	// A new tween of the same kind replaces the running one.
	static void Add(GameObject target, Hashtable args, bool rotate, bool local, Vector3 from, Vector3 to)
	{
		foreach (iTween old in Tweens(target)) if (old.rotate == rotate) Destroy(old);
		iTween t = target.AddComponent<iTween>();
		t.rotate = rotate;
		t.local = local;
		t.from = from;
		t.to = to;
		float distance = rotate ? Math.Max(Math.Abs(to.x - from.x), Math.Max(Math.Abs(to.y - from.y), Math.Abs(to.z - from.z))) : (to - from).magnitude;
		t.duration = args.ContainsKey("speed") ? distance / Get(args, "speed", 1) : Get(args, "time", 1);
		t.ease = args.ContainsKey("easetype") ? args["easetype"].ToString() : "easeOutExpo";
		t.oncomplete = args.ContainsKey("oncomplete") ? args["oncomplete"].ToString() : null;
		t.pingPong = args.ContainsKey("looptype") && args["looptype"].ToString() == "pingPong";
	}

	void Update()
	{
		if (paused) return;
		elapsed += Time.deltaTime;
		float t = duration <= 0 ? 1 : Math.Min(1, elapsed / duration);
		Apply(from + (to - from) * Ease(ease, t));
		if (t < 1) return;
		if (pingPong)
		{
			elapsed = 0;
			Vector3 f = from; from = to; to = f;
			return;
		}
		Destroy(this);
		if (oncomplete != null) gameObject.SendMessage(oncomplete);
	}

	void Apply(Vector3 v)
	{
		if (!rotate) transform.position = v;
		else if (local) transform.localEulerAngles = v;
		else transform.eulerAngles = v;
	}

	static float Ease(string ease, float t)
	{
		switch (ease)
		{
			case "linear": return t;
			case "easeInQuad": return t * t;
			case "easeInCubic": return t * t * t;
			case "easeInOutCubic": return t < 0.5f ? 4 * t * t * t : 1 - (float)Math.Pow(-2 * t + 2, 3) / 2;
			case "easeInOutQuart": return t < 0.5f ? 8 * t * t * t * t : 1 - (float)Math.Pow(-2 * t + 2, 4) / 2;
			case "easeOutBounce": return Bounce(t);
			default: return t >= 1 ? 1 : 1 - (float)Math.Pow(2, -10 * t);
		}
	}

	static float Bounce(float t)
	{
		if (t < 1 / 2.75f) return 7.5625f * t * t;
		if (t < 2 / 2.75f) { t -= 1.5f / 2.75f; return 7.5625f * t * t + 0.75f; }
		if (t < 2.5 / 2.75f) { t -= 2.25f / 2.75f; return 7.5625f * t * t + 0.9375f; }
		t -= 2.625f / 2.75f;
		return 7.5625f * t * t + 0.984375f;
	}
}
