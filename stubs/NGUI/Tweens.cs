// Replacement for NGUI's tweens (UITweener, TweenAlpha/Color/Position/Rotation/Scale) and SpringPanel: values move to their end over time, then the finish callbacks run.
using System;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	/// <summary>
	/// The stub has only these two easing methods, while NGUI's UITweener also offers EaseIn and
	/// EaseInOut.
	/// </summary>
	public enum Method { Linear, EaseOut }
	public enum Style { Once, Loop, PingPong }
	public delegate void OnFinished(UITweener tween);

	public Method method = Method.Linear;
	public Style style = Style.Once;
	public float delay = 0f;
	public float duration = 1f;
	public string callWhenFinished;
	public OnFinished onFinished;
	/// <summary>Gets callWhenFinished by SendMessage when a Once tween ends.</summary>
	public GameObject eventReceiver { get; set; }

	bool mStarted;
	float mWait, mFactor, mAmountPerDelta = 1f;

	void Update()
	{
		// This runs on scaled game time with no ignoreTimeScale option, unlike NGUI's tweens,
		// which use real time by default and keep running at a time scale of zero.
		float delta = Time.deltaTime;
		if (!mStarted) { mStarted = true; mWait = delay; }
		if (mWait > 0f) { mWait -= delta; return; }

		mFactor += mAmountPerDelta * delta;
		if (style == Style.Loop)
		{
			if (mFactor > 1f) mFactor -= (float)Math.Floor(mFactor);
		}
		else if (style == Style.PingPong)
		{
			if (mFactor > 1f) { mFactor = 1f - (mFactor - (float)Math.Floor(mFactor)); mAmountPerDelta = -mAmountPerDelta; }
			else if (mFactor < 0f) { mFactor = -mFactor; mFactor -= (float)Math.Floor(mFactor); mAmountPerDelta = -mAmountPerDelta; }
		}

		if (style == Style.Once && (mFactor > 1f || mFactor < 0f))
		{
			mFactor = Math.Clamp(mFactor, 0f, 1f);
			Sample(mFactor);
			// Disabled before the callbacks, so a callback may Begin this tween again.
			enabled = false;
			// NGUI runs these callbacks first and then disables the tween only if it is still at
			// its end; in this stub, a callback that does not call Begin again leaves the tween
			// off.
			if (onFinished != null) onFinished(this);
			if (eventReceiver != null && !string.IsNullOrEmpty(callWhenFinished))
				eventReceiver.SendMessage(callWhenFinished, this, SendMessageOptions.DontRequireReceiver);
		}
		else Sample(mFactor);
	}

	protected void Sample(float factor)
	{
		float val = Math.Clamp(factor, 0f, 1f);
		if (method == Method.EaseOut) val = (float)Math.Sin(0.5 * Math.PI * val);
		OnUpdate(val);
	}

	protected abstract void OnUpdate(float factor);

	/// <summary>Adds or reuses the tween on go and restarts it as a Once tween without callbacks; delay and method are kept.</summary>
	protected static T Begin<T>(GameObject go, float duration) where T : UITweener
	{
		T comp = go.GetComponent<T>();
		if (comp == null) comp = go.AddComponent<T>();
		comp.mStarted = false;
		comp.duration = duration;
		comp.mFactor = 0f;
		comp.mAmountPerDelta = duration > 0f ? 1f / duration : 1000f;
		comp.style = Style.Once;
		comp.eventReceiver = null;
		comp.callWhenFinished = null;
		comp.onFinished = null;
		comp.enabled = true;
		return comp;
	}

	/// <summary>The widget on this object, else the first active one below it.</summary>
	protected UIWidget widget
	{
		get { UIWidget w = GetComponent<UIWidget>(); return w != null ? w : GetComponentInChildren<UIWidget>(); }
	}

	/// <summary>A zero duration jumps to the end at once, with no callbacks.</summary>
	protected void EndIfInstant(float duration)
	{
		if (duration <= 0f) { Sample(1f); enabled = false; }
	}
}

public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;

	/// <summary>The panel on this object if any, otherwise the first widget at or below it.</summary>
	float value
	{
		get
		{
			UIPanel p = GetComponent<UIPanel>();
			if (p != null) return p.alpha;
			UIWidget w = widget;
			return w != null ? w.alpha : 0f;
		}
		set
		{
			UIPanel p = GetComponent<UIPanel>();
			if (p != null) { p.alpha = value; return; }
			UIWidget w = widget;
			if (w != null) w.alpha = value;
		}
	}

	protected override void OnUpdate(float factor) { value = from + (to - from) * factor; }

	public static TweenAlpha Begin(GameObject go, float duration, float alpha)
	{
		TweenAlpha comp = Begin<TweenAlpha>(go, duration);
		comp.from = comp.value;
		comp.to = alpha;
		comp.EndIfInstant(duration);
		return comp;
	}
}

public class TweenColor : UITweener
{
	public Color from = Color.white;
	public Color to = Color.white;

	protected override void OnUpdate(float f)
	{
		UIWidget w = widget;
		// This stub tints only a widget, unlike NGUI's TweenColor, which also colours a Light or a
		// renderer's material on the object.
		if (w != null) w.color = Color.Lerp(from, to, f);
	}

	public static TweenColor Begin(GameObject go, float duration, Color color)
	{
		TweenColor comp = Begin<TweenColor>(go, duration);
		UIWidget w = comp.widget;
		comp.from = w != null ? w.color : Color.black;
		comp.to = color;
		comp.EndIfInstant(duration);
		return comp;
	}
}

public class TweenPosition : UITweener
{
	public Vector3 from;
	public Vector3 to;

	protected override void OnUpdate(float factor) { transform.localPosition = Vector3.Lerp(from, to, factor); }

	public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
	{
		TweenPosition comp = Begin<TweenPosition>(go, duration);
		comp.from = go.transform.localPosition;
		comp.to = pos;
		comp.EndIfInstant(duration);
		return comp;
	}
}

public class TweenScale : UITweener
{
	public Vector3 from;
	public Vector3 to;

	protected override void OnUpdate(float factor) { transform.localScale = Vector3.Lerp(from, to, factor); }

	public static TweenScale Begin(GameObject go, float duration, Vector3 scale)
	{
		TweenScale comp = Begin<TweenScale>(go, duration);
		comp.from = go.transform.localScale;
		comp.to = scale;
		comp.EndIfInstant(duration);
		return comp;
	}
}

public class TweenRotation : UITweener
{
	public Quaternion from;
	public Quaternion to;

	/// <summary>Spherical interpolation along the shorter arc.</summary>
	protected override void OnUpdate(float t)
	{
		double ax = from.x, ay = from.y, az = from.z, aw = from.w, bx = to.x, by = to.y, bz = to.z, bw = to.w;
		double cos = ax * bx + ay * by + az * bz + aw * bw;
		if (cos < 0) { cos = -cos; bx = -bx; by = -by; bz = -bz; bw = -bw; }
		double wa = 1 - t, wb = t;
		if (cos < 0.9995)
		{
			double angle = Math.Acos(cos), sin = Math.Sin(angle);
			wa = Math.Sin((1 - t) * angle) / sin;
			wb = Math.Sin(t * angle) / sin;
		}
		double x = wa * ax + wb * bx, y = wa * ay + wb * by, z = wa * az + wb * bz, w = wa * aw + wb * bw;
		double len = Math.Sqrt(x * x + y * y + z * z + w * w);
		transform.localRotation = new Quaternion((float)(x / len), (float)(y / len), (float)(z / len), (float)(w / len));
	}

	public static TweenRotation Begin(GameObject go, float duration, Quaternion rot)
	{
		TweenRotation comp = Begin<TweenRotation>(go, duration);
		comp.from = go.transform.localRotation;
		comp.to = rot;
		comp.EndIfInstant(duration);
		return comp;
	}
}

/// <summary>Springs a panel's local position to a target, shifting its clip range the other way, then calls onFinished.</summary>
public class SpringPanel : MonoBehaviour
{
	public delegate void OnFinished();

	public Vector3 target;
	public float strength = 10f;
	public OnFinished onFinished;

	float mThreshold;

	/// <summary>
	/// This stub steps on scaled Time.deltaTime, unlike NGUI's SpringPanel, which runs on real
	/// time.
	/// </summary>
	void Update()
	{
		Transform t = transform;
		Vector3 before = t.localPosition;
		if (mThreshold == 0f) mThreshold = Vector3.Distance(before, target) * 0.005f;

		// NGUI's spring: each millisecond closes 0.1% x strength of the remaining gap.
		float dt = Math.Min(Time.deltaTime, 1f);
		float k = (float)(1 - Math.Pow(1 - Math.Min(0.001 * strength, 1), dt * 1000));
		Vector3 after = Vector3.Lerp(before, target, k);
		bool done = Vector3.Distance(after, target) <= mThreshold;
		if (done) { after = target; enabled = false; }
		t.localPosition = after;

		UIPanel panel = GetComponent<UIPanel>();
		if (panel != null)
		{
			Vector4 cr = panel.clipRange;
			panel.clipRange = new Vector4(cr.x - (after.x - before.x), cr.y - (after.y - before.y), cr.z, cr.w);
		}
		if (done && onFinished != null) onFinished();
	}

	public static SpringPanel Begin(GameObject go, Vector3 pos, float strength)
	{
		SpringPanel sp = go.GetComponent<SpringPanel>();
		if (sp == null) sp = go.AddComponent<SpringPanel>();
		sp.target = pos;
		sp.strength = strength;
		sp.onFinished = null;
		sp.mThreshold = 0f;
		sp.enabled = true;
		return sp;
	}
}
