// Stand-in for the iTween tweening library, written from the scripts' calls only: each tween is a component
// on its target that changes the target over the following frames.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeInOutSine, easeInOutExpo }

	string kind;
	bool by, local, begun, stopped;
	Hashtable args;
	float startAt, duration, done;
	int loop, cycle;
	EaseType ease;
	Quaternion axes;
	readonly float[] from = new float[4], to = new float[4];
	readonly bool[] mask = new bool[4];

	public static Hashtable Hash(params object[] args)
	{
		var h = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) h[((string)args[i]).ToLowerInvariant()] = args[i + 1];
		return h;
	}

	public static void MoveTo(GameObject target, Hashtable args) => Add(target, "move", false, args);
	public static void MoveBy(GameObject target, Hashtable args) => Add(target, "move", true, args);
	public static void ScaleTo(GameObject target, Hashtable args) => Add(target, "scale", false, args);
	public static void RotateBy(GameObject target, Hashtable args) => Add(target, "rotate", true, args);
	/// <summary>
	/// Only the target's own renderer is recolored; the real ColorTo also recolors children by
	/// default.
	/// </summary>
	public static void ColorTo(GameObject target, Hashtable args) => Add(target, "color", false, args);

	/// <summary>Ends every tween on the object.</summary>
	public static void Stop(GameObject target)
	{
		foreach (iTween t in target.components.OfType<iTween>().ToArray()) t.End();
	}

	static void Add(GameObject target, string kind, bool by, Hashtable args)
	{
		var t = target.AddComponent<iTween>();
		t.kind = kind;
		t.by = by;
		t.args = args;
		t.local = args["islocal"] is bool b && b;
		t.axes = t.local ? target.transform.localRotation : target.transform.rotation;
		t.startAt = Time.time + Number(args, "delay", 0);
		object e = args["easetype"];
		// Unknown names and a missing easetype fall back to linear; the real iTween has many more
		// ease types and defaults to easeOutExpo.
		t.ease = e is EaseType et ? et : e is string s && Enum.TryParse(s, true, out EaseType parsed) ? parsed : EaseType.linear;
		string l = (args["looptype"] + "").ToLowerInvariant();
		t.loop = l == "loop" ? 1 : l == "pingpong" ? 2 : 0;
	}

	static float Number(Hashtable args, string key, float otherwise) => args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;

	void End()
	{
		stopped = true;
		Destroy(this);
	}

	float[] Current()
	{
		if (kind == "color")
		{
			Color c = renderer.material.color;
			return new[] { c.r, c.g, c.b, c.a };
		}
		Vector3 v = kind == "scale" ? transform.localScale : local ? transform.localPosition : transform.position;
		return new[] { v.x, v.y, v.z, 0 };
	}

	void Begin()
	{
		begun = true;
		// A tween that begins takes over from those of its kind that began before it.
		foreach (iTween old in gameObject.components.OfType<iTween>().Where(t => t != this && t.kind == kind && t.begun).ToArray()) old.End();
		Array.Copy(Current(), from, 4);
		string[] keys = kind == "color" ? new[] { "r", "g", "b", "a" } : new[] { "x", "y", "z" };
		object whole = args[kind == "scale" ? "scale" : "position"];
		for (int i = 0; i < keys.Length; i++)
		{
			mask[i] = whole is Vector3 || args.ContainsKey(keys[i]);
			to[i] = whole is Vector3 w ? w[i] : Number(args, keys[i], 0);
			if (kind == "color") to[i] = Mathf.Clamp01(to[i]);
		}
		if (by && kind == "move")
		{
			// Along the object's own axes as they stood when the tween was asked for.
			Vector3 d = axes * new Vector3(to[0], to[1], to[2]);
			for (int i = 0; i < 3; i++) to[i] = d[i];
		}
		double distance = Math.Sqrt(Enumerable.Range(0, 4).Where(i => by || mask[i]).Sum(i => Math.Pow(by ? to[i] : to[i] - from[i], 2)));
		duration = args.ContainsKey("time") ? Number(args, "time", 1) : args.ContainsKey("speed") ? (float)(distance / Number(args, "speed", 1)) : 1;
	}

	float Ease(float t)
	{
		if (ease == EaseType.easeInOutSine) return -0.5f * ((float)Math.Cos(Math.PI * t) - 1);
		if (ease == EaseType.easeInOutExpo) return t <= 0 ? 0 : t >= 1 ? 1 : t < 0.5f ? 0.5f * (float)Math.Pow(2, 20 * t - 10) : 1 - 0.5f * (float)Math.Pow(2, 10 - 20 * t);
		return t;
	}

	public virtual void Update()
	{
		if (args == null) { Destroy(this); return; }
		if (stopped || Time.time < startAt) return;
		if (!begun) Begin();
		float t = duration <= 0 ? 1 : (Time.time - startAt) / duration;
		bool finished = loop == 0 && t >= 1;
		if (finished) t = 1;
		else if (loop > 0)
		{
			int c = (int)Math.Floor(t);
			t -= c;
			if (loop == 2 && c % 2 == 1) t = 1 - t;
			if (loop == 1 && c != cycle && by) { Apply(-done); done = 0; }
			cycle = c;
		}
		float p = Ease(t);
		if (by) { Apply(p - done); done = p; }
		else Set(p);
		if (!finished) return;
		End();
		// Only oncomplete and oncompletetarget are honored, with no parameter; the real iTween
		// also supports oncompleteparams, onstart and onupdate.
		if (args["oncomplete"] is string message) ((args["oncompletetarget"] as GameObject) ?? gameObject).SendMessage(message);
	}

	void Apply(float share)
	{
		var d = new Vector3(to[0], to[1], to[2]) * share;
		// The amounts turn as degrees; the real RotateBy counts them in whole turns and multiplies
		// them by 360.
		if (kind == "rotate") transform.Rotate(d);
		else if (local) transform.localPosition += d;
		else transform.position += d;
	}

	void Set(float p)
	{
		float[] v = Current();
		for (int i = 0; i < 4; i++)
			if (mask[i]) v[i] = from[i] + (to[i] - from[i]) * p;
		if (kind == "color") renderer.material.color = new Color(v[0], v[1], v[2], v[3]);
		else if (kind == "scale") transform.localScale = new Vector3(v[0], v[1], v[2]);
		else if (local) transform.localPosition = new Vector3(v[0], v[1], v[2]);
		else transform.position = new Vector3(v[0], v[1], v[2]);
	}
}
