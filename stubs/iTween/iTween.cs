// Stand-in for the iTween tweening script: each tween is a component on its target that moves a value over time on the engine's frame loop, with real easing.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

/// <summary>
/// Each tween is an iTween component added to its target. Launch normalises the hash keys to lower
/// case and removes older tweens of the same kind, except value tweens. It fixes the end points at
/// launch, or, for the To forms, fixes only the target and reads the start on the first frame after
/// the delay. Update then advances the elapsed time, eases the progress, applies the value and
/// sends onstart, onupdate and oncomplete as messages. A finished tween destroys itself unless it
/// loops or ping-pongs.
/// </summary>
public class iTween : MonoBehaviour
{
	public enum EaseType
	{
		linear, easeInQuad, easeOutQuad, easeInOutQuad, easeInCubic, easeOutCubic, easeInOutCubic, easeInOutQuart,
		easeInSine, easeOutSine, easeInOutSine, easeOutExpo, easeInCirc, easeOutCirc, easeInOutCirc,
		easeInBack, easeOutBack, easeInOutBack, easeInElastic, easeOutElastic, easeOutBounce
	}
	public enum LoopType { none, loop, pingPong }

	enum Kind { Move, Scale, Rotate, Value }

	Kind kind;
	Hashtable args;
	Vector3 from, to;
	float fromValue, toValue, time, delay, elapsed;
	bool local, begun, fixedFrom, paused, ignoreScale;
	EaseType ease;
	LoopType loop;
	string tweenName;

	// Keys are read without regard to case.
	public static Hashtable Hash(params object[] args)
	{
		var h = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) h[args[i].ToString().ToLowerInvariant()] = args[i + 1];
		return h;
	}

	public static void MoveTo(GameObject target, Vector3 position, float time) => MoveTo(target, Hash("position", position, "time", time));
	public static void MoveTo(GameObject target, Hashtable args) => Launch(target, args, Kind.Move, false, false);
	public static void MoveFrom(GameObject target, Vector3 position, float time) => MoveFrom(target, Hash("position", position, "time", time));
	public static void MoveFrom(GameObject target, Hashtable args) => Launch(target, args, Kind.Move, true, false);
	public static void MoveBy(GameObject target, Hashtable args) => Launch(target, args, Kind.Move, false, true);
	public static void ScaleTo(GameObject target, Vector3 scale, float time) => ScaleTo(target, Hash("scale", scale, "time", time));
	public static void ScaleTo(GameObject target, Hashtable args) => Launch(target, args, Kind.Scale, false, false);
	public static void ScaleFrom(GameObject target, Hashtable args) => Launch(target, args, Kind.Scale, true, false);
	public static void RotateTo(GameObject target, Vector3 rotation, float time) => RotateTo(target, Hash("rotation", rotation, "time", time));
	public static void RotateTo(GameObject target, Hashtable args) => Launch(target, args, Kind.Rotate, false, false);
	public static void RotateFrom(GameObject target, Hashtable args) => Launch(target, args, Kind.Rotate, true, false);
	public static void RotateBy(GameObject target, Hashtable args) => Launch(target, args, Kind.Rotate, false, true);
	public static void ValueTo(GameObject target, Hashtable args) => Launch(target, args, Kind.Value, false, false);

	static void Launch(GameObject target, Hashtable args, Kind kind, bool fromGiven, bool by)
	{
		args = Hash(args.Cast<DictionaryEntry>().SelectMany(e => new[] { e.Key, e.Value }).ToArray());
		foreach (var old in target.GetComponents<iTween>()) if (old.kind == kind && kind != Kind.Value) { old.enabled = false; Destroy(old); }
		var t = target.AddComponent<iTween>();
		t.kind = kind;
		t.args = args;
		t.time = Num(args, "time", 1);
		t.delay = Num(args, "delay", 0);
		t.local = args["islocal"] is bool l && l;
		t.ignoreScale = args["ignoretimescale"] is bool i && i;
		t.ease = args["easetype"] is EaseType e ? e : EaseType.easeOutExpo;
		t.loop = args["looptype"] is LoopType lt ? lt : LoopType.none;
		t.tweenName = args["name"] as string;
		if (kind == Kind.Value) { t.fromValue = Num(args, "from", 0); t.toValue = Num(args, "to", 0); return; }
		var now = t.Current();
		var given = t.Given(now, by);
		if (by) given = now + given;
		if (fromGiven) { t.from = given; t.to = now; t.Apply(given); t.fixedFrom = true; }
		else t.to = given;
	}

	static float Num(Hashtable a, string key, float fallback) => a[key] is IConvertible c ? Convert.ToSingle(c) : fallback;

	Vector3 Current() => kind switch
	{
		Kind.Move => local ? transform.localPosition : transform.position,
		Kind.Scale => transform.localScale,
		_ => local ? transform.localEulerAngles : transform.rotation.eulerAngles
	};

	// The target of a tween: a vector or a transform under the tween's key, or single axes "x", "y", "z".
	Vector3 Given(Vector3 now, bool by)
	{
		string key = by ? "amount" : kind == Kind.Move ? "position" : kind == Kind.Scale ? "scale" : "rotation";
		var v = args[key] is Vector3 v3 ? v3 : args[key] is Transform tr ? (kind == Kind.Move ? tr.position : kind == Kind.Scale ? tr.localScale : tr.rotation.eulerAngles) : by ? Vector3.zero : now;
		if (args.ContainsKey("x")) v.x = Num(args, "x", 0);
		if (args.ContainsKey("y")) v.y = Num(args, "y", 0);
		if (args.ContainsKey("z")) v.z = Num(args, "z", 0);
		return by && kind == Kind.Rotate && args[key] is Vector3 ? v * 360 : v;
	}

	void Apply(Vector3 v)
	{
		if (kind == Kind.Move) { if (local) transform.localPosition = v; else transform.position = v; }
		else if (kind == Kind.Scale) transform.localScale = v;
		else if (local) transform.localEulerAngles = v;
		else transform.rotation = Quaternion.Euler(v);
	}

	void Update()
	{
		if (paused) return;
		elapsed += ignoreScale ? Time.unscaledDelta : Time.deltaTime;
		if (elapsed < delay) return;
		if (!begun)
		{
			begun = true;
			if (kind != Kind.Value && !fixedFrom) from = Current();
			Callback("onstart", args["onstartparams"]);
		}
		float p = time <= 0 ? 1 : Mathf.Clamp01((elapsed - delay) / time);
		float k = Ease(ease, p);
		if (kind == Kind.Value) Callback("onupdate", fromValue + (toValue - fromValue) * k);
		else
		{
			Apply(from + (to - from) * k);
			if (args["looktarget"] != null) Look(gameObject, args, 0);
			Callback("onupdate", args["onupdateparams"]);
		}
		if (p < 1) return;
		if (loop == LoopType.none)
		{
			enabled = false;
			Destroy(this);
			Callback("oncomplete", args["oncompleteparams"]);
			return;
		}
		elapsed = delay;
		if (loop == LoopType.pingPong) { (from, to) = (to, from); (fromValue, toValue) = (toValue, fromValue); }
	}

	// Calls a callback named in the hash on its target object ("...target", else the tweened one), as a message.
	void Callback(string key, object arg)
	{
		if (!(args[key] is string method)) return;
		var target = args[key + "target"] as GameObject ?? gameObject;
		foreach (var b in target.GetComponents<MonoBehaviour>())
		{
			var m = EngineHost.FindMethod(b.GetType(), method, 1);
			if (m != null) EngineHost.Call(b, method, arg is IConvertible && m.GetParameters()[0].ParameterType.IsPrimitive ? Convert.ChangeType(arg, m.GetParameters()[0].ParameterType) : arg);
			else if (EngineHost.FindMethod(b.GetType(), method, 0) != null) EngineHost.Call(b, method);
		}
	}

	public static void Stop(GameObject target) => Stop(target, false);
	public static void Stop(GameObject target, bool includechildren) => ForTweens(target, includechildren, t => { t.enabled = false; Destroy(t); });
	public static void StopByName(GameObject target, string name) => ForTweens(target, false, t => { if (t.tweenName == name) { t.enabled = false; Destroy(t); } });
	public static void Pause(GameObject target, bool includechildren) => ForTweens(target, includechildren, t => t.paused = true);
	public static void Resume(GameObject target, bool includechildren) => ForTweens(target, includechildren, t => t.paused = false);
	static void ForTweens(GameObject target, bool children, Action<iTween> action)
	{
		foreach (var t in children ? target.GetComponentsInChildren<iTween>() : target.GetComponents<iTween>()) action(t);
	}

	public static float FloatUpdate(float currentValue, float targetValue, float speed) => currentValue + (targetValue - currentValue) * Mathf.Clamp01(speed * Time.deltaTime);

	// One step of turning towards a point; called every frame by the caller. "axis" keeps the turn to that axis only.
	public static void LookUpdate(GameObject target, Vector3 looktarget, float time) => LookUpdate(target, Hash("looktarget", looktarget, "time", time));
	public static void LookUpdate(GameObject target, Hashtable args) => Look(target, Hash(args.Cast<DictionaryEntry>().SelectMany(e => new[] { e.Key, e.Value }).ToArray()), Num(args, "time", 1));
	static void Look(GameObject target, Hashtable args, float time)
	{
		var t = target.transform;
		var point = args["looktarget"] is Transform tr ? tr.position : args["looktarget"] is Vector3 v ? v : t.position;
		Vector3 before = t.rotation.eulerAngles;
		t.LookAt(point);
		Vector3 after = t.rotation.eulerAngles;
		float k = time <= 0 ? 1 : Mathf.Clamp01(Time.deltaTime / time);
		var e = new Vector3(Mathf.LerpAngle(before.x, after.x, k), Mathf.LerpAngle(before.y, after.y, k), Mathf.LerpAngle(before.z, after.z, k));
		if (args["axis"] is string axis) e = new Vector3(axis == "x" ? e.x : before.x, axis == "y" ? e.y : before.y, axis == "z" ? e.z : before.z);
		t.rotation = Quaternion.Euler(e);
	}

	// Easing on 0..1: each curve is given in its "in" form; "out" mirrors it and "inOut" joins the two halves.
	static float Ease(EaseType type, float t)
	{
		if (type == EaseType.linear) return t;
		string n = type.ToString();
		int mode = n.StartsWith("easeInOut") ? 2 : n.StartsWith("easeIn") ? 0 : 1;
		string curve = n.Substring(mode == 2 ? 9 : mode == 0 ? 6 : 7);
		Func<float, float> f = x => In(curve, x);
		return mode == 0 ? f(t) : mode == 1 ? 1 - f(1 - t) : t < 0.5f ? f(2 * t) / 2 : 1 - f(2 - 2 * t) / 2;
	}

	static float In(string curve, float x)
	{
		switch (curve)
		{
			case "Quad": return x * x;
			case "Cubic": return x * x * x;
			case "Quart": return x * x * x * x;
			case "Sine": return 1 - Mathf.Cos(x * Mathf.PI / 2);
			case "Expo": return x == 0 ? 0 : Mathf.Pow(2, 10 * (x - 1));
			case "Circ": return 1 - Mathf.Sqrt(1 - x * x);
			case "Back": return x * x * (2.70158f * x - 1.70158f);
			case "Elastic": return x == 0 || x == 1 ? x : -Mathf.Pow(2, 10 * (x - 1)) * Mathf.Sin((x - 1.075f) * 2 * Mathf.PI / 0.3f);
			default: return 1 - BounceOut(1 - x);
		}
	}

	static float BounceOut(float x)
	{
		const float k = 7.5625f;
		if (x < 1 / 2.75f) return k * x * x;
		if (x < 2 / 2.75f) { x -= 1.5f / 2.75f; return k * x * x + 0.75f; }
		if (x < 2.5f / 2.75f) { x -= 2.25f / 2.75f; return k * x * x + 0.9375f; }
		x -= 2.625f / 2.75f;
		return k * x * x + 0.984375f;
	}
}
