// Stand-in for iTween: MoveBy, RotateBy and ShakePosition move the target's transform to its end over "time", as a component on the target.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	static readonly System.Random random = new System.Random();

	string kind;
	Vector3 amount;
	Vector3 start;
	float time = 1f;
	float delay;
	float elapsed;
	string loopType = "none";

	/// <summary>Name/value pairs as a Hashtable; names are matched without case, as iTween does.</summary>
	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
			hash[((string)args[i]).ToLowerInvariant()] = args[i + 1];
		return hash;
	}

	/// <summary>Moves by "amount" (or "x", "y", "z") in local space.</summary>
	public static void MoveBy(GameObject target, Hashtable args)
	{
		Launch(target, "move", args);
	}

	/// <summary>Rotates by "amount" (or "x", "y", "z") in whole turns: 0.25 is 90 degrees.</summary>
	public static void RotateBy(GameObject target, Hashtable args)
	{
		Launch(target, "rotate", args);
	}

	/// <summary>Shakes the position randomly within "amount", then puts it back.</summary>
	public static void ShakePosition(GameObject target, Hashtable args)
	{
		Launch(target, "shake", args);
	}

	static void Launch(GameObject target, string kind, Hashtable args)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.amount = args.Contains("amount") ? (Vector3)args["amount"] : new Vector3(Number(args, "x"), Number(args, "y"), Number(args, "z"));
		if (kind == "rotate")
			tween.amount = tween.amount * 360f;
		if (args.Contains("time"))
			tween.time = Number(args, "time");
		tween.delay = Number(args, "delay");
		if (args.Contains("looptype"))
			tween.loopType = ((string)args["looptype"]).ToLowerInvariant();
		tween.start = kind == "rotate" ? target.transform.localEulerAngles : target.transform.localPosition;
	}

	static float Number(Hashtable args, string name)
	{
		return args.Contains(name) ? Convert.ToSingle(args[name]) : 0f;
	}

	static float Shake()
	{
		return (float)(random.NextDouble() * 2.0 - 1.0);
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		if (elapsed < delay)
			return;
		float t = time > 0f ? (elapsed - delay) / time : 1f;
		bool done = false;
		if (loopType == "loop")
			t %= 1f;
		else if (loopType == "pingpong")
		{
			t %= 2f;
			if (t > 1f)
				t = 2f - t;
		}
		else if (t >= 1f)
		{
			t = 1f;
			done = true;
		}
		if (kind == "shake")
			transform.localPosition = done ? start : start + new Vector3(amount.x * Shake(), amount.y * Shake(), amount.z * Shake());
		else if (kind == "rotate")
			transform.localEulerAngles = start + amount * t;
		else
			transform.localPosition = start + amount * t;
		if (done)
			Destroy(this);
	}
}
