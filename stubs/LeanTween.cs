// Small working replacement for the LeanTween tweening package, written from its callers here: alpha,
// move, rotateAround and scale, each advanced once a frame by the engine stand-in (Engine.Frame).
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public enum LeanTweenType {
	linear,
	easeOutElastic
}

public class LeanTween : MonoBehaviour {
	static readonly List<LTDescr> tweens = new List<LTDescr> ();

	/// <summary>
	/// Fades the alpha of the Text's or Image's colour on the object.
	/// </summary>
	public static LTDescr alpha (RectTransform rect, float to, float time) {
		Graphic g = rect.GetComponent<Graphic> ();
		return Add (rect, time, new Vector3 (to, 0, 0), () => new Vector3 (g.color.a, 0, 0), v => g.color = new Color (g.color.r, g.color.g, g.color.b, v.x));
	}
	public static LTDescr move (RectTransform rect, Vector3 to, float time) {
		return Add (rect, time, to, () => rect.position, v => rect.position = v);
	}
	/// <summary>
	/// Turns the object by angle degrees about axis, from the rotation that it has now.
	/// </summary>
	public static LTDescr rotateAround (GameObject gameObject, Vector3 axis, float angle, float time) {
		Transform t = gameObject.transform;
		Quaternion start = t.rotation;
		return Add (t, time, new Vector3 (angle, 0, 0), null, v => t.rotation = start * Quaternion.AngleAxis (v.x, axis)).setFrom (0);
	}
	public static LTDescr scale (RectTransform rect, Vector3 to, float time) {
		return Add (rect, time, to, () => rect.localScale, v => rect.localScale = v);
	}
	static LTDescr Add (Transform target, float time, Vector3 to, Func<Vector3> get, Action<Vector3> set) {
		LTDescr tween = new LTDescr { target = target, time = time, to = to, get = get, set = set };
		tweens.Add (tween);
		return tween;
	}
	internal static void update () {
		foreach (LTDescr tween in tweens.ToArray ()) {
			if (!tween.target || !tween.Advance (Time.deltaTime)) {
				tweens.Remove (tween);
			}
		}
	}
}

public class LTDescr {
	internal Transform target;
	internal float time;
	internal Vector3 from, to;
	internal Func<Vector3> get;
	internal Action<Vector3> set;
	bool hasFrom, started, pingPong;
	float delay, passed;
	LeanTweenType ease;

	public LTDescr setFrom (float from) {
		this.from = new Vector3 (from, 0, 0);
		hasFrom = true;
		return this;
	}
	public LTDescr setDelay (float delay) {
		this.delay = delay;
		return this;
	}
	public LTDescr setEase (LeanTweenType ease) {
		this.ease = ease;
		return this;
	}
	/// <summary>
	/// Back and forth for ever.
	/// </summary>
	public LTDescr setLoopPingPong () {
		pingPong = true;
		return this;
	}
	public LTDescr setLoopOnce () {
		pingPong = false;
		return this;
	}

	/// <summary>
	/// Moves the tween on by dt seconds; false once it has reached its end.
	/// </summary>
	internal bool Advance (float dt) {
		if (delay > 0) {
			delay -= dt;
			if (delay > 0) {
				return true;
			}
			dt = -delay;
		}
		if (!started) {
			started = true;
			if (!hasFrom) {
				from = get ();
			}
		}
		passed += dt;
		float t = time > 0 ? passed / time : 1;
		if (pingPong) {
			t = (int)t % 2 == 0 ? t % 1 : 1 - t % 1;
		} else if (t > 1) {
			t = 1;
		}
		set (from + (to - from) * Ease (t));
		return pingPong || t < 1;
	}
	float Ease (float t) {
		if (ease != LeanTweenType.easeOutElastic || t <= 0 || t >= 1) {
			return t;
		}
		return MathF.Pow (2, -10 * t) * MathF.Sin ((t * 10 - 0.75f) * 2 * MathF.PI / 3) + 1;
	}
}
