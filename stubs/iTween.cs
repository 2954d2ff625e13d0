// Small working replacement of iTween, written from the game's calls: MoveTo, ScaleTo, ValueTo and ShakeScale
// with linear easing, advanced each frame by the engine stand-in in scaled time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class iTween
{
	public enum EaseType
	{
		linear
	}

	public enum LoopType
	{
		none,
		loop
	}

	internal static List<iTween> tweens = new List<iTween>();

	GameObject mg_Target;
	string ms_Kind;
	Hashtable args;
	float mf_Elapsed;
	bool mb_Started;
	Vector3 start;

	/// <summary>
	/// Keys are read case-insensitively.
	/// </summary>
	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for(int i = 0; i + 1 < args.Length; i += 2)
		{
			hash[args[i]] = args[i + 1];
		}
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		Add(target, "move", args);
	}

	public static void ScaleTo(GameObject target, Hashtable args)
	{
		Add(target, "scale", args);
	}

	public static void ValueTo(GameObject target, Hashtable args)
	{
		Add(target, "value", args);
	}

	public static void ShakeScale(GameObject target, Hashtable args)
	{
		Add(target, "shake", args);
	}

	static void Add(GameObject target, string kind, Hashtable args)
	{
		tweens.Add(new iTween { mg_Target = target, ms_Kind = kind, args = args });
	}

	float Number(string key, float defaultValue = 0)
	{
		return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : defaultValue;
	}

	bool Has(string axis)
	{
		return args.ContainsKey(axis);
	}

	bool Local { get { return args["islocal"] is bool local && local; } }

	Vector3 Current
	{
		get { return ms_Kind == "move" ? (Local ? mg_Target.transform.localPosition : mg_Target.transform.position) : mg_Target.transform.localScale; }
		set
		{
			if(ms_Kind != "move")
				mg_Target.transform.localScale = value;
			else if(Local)
				mg_Target.transform.localPosition = value;
			else
				mg_Target.transform.position = value;
		}
	}

	/// <summary>
	/// Moves every tween on by one frame of scaled time.
	/// </summary>
	internal static void Advance()
	{
		foreach(iTween tween in tweens.ToList())
		{
			if(!tween.mg_Target)
				tweens.Remove(tween);
			else if(tweens.Contains(tween))
				tween.Step();
		}
	}

	void Step()
	{
		mf_Elapsed += Time.deltaTime;
		float delay = Number("delay");
		if(mf_Elapsed < delay)
			return;
		if(!mb_Started)
		{
			mb_Started = true;
			start = ms_Kind == "value" ? Vector3.zero : Current;
			// A newer tween of the same kind takes over the axes, or the onupdate, that an older one drives.
			tweens.RemoveAll(other => other != this && other.mb_Started && other.mg_Target == mg_Target && other.ms_Kind == ms_Kind
				&& (ms_Kind == "value" ? Equals(other.args["onupdate"], args["onupdate"]) : new[] { "x", "y", "z" }.Any(a => Has(a) && other.Has(a))));
		}
		float time = Number("time", 1);
		float t = time <= 0 ? 1 : Math.Min(1, (mf_Elapsed - delay) / time);
		Apply(t);
		if(t < 1)
			return;
		if(args["looptype"] is LoopType loop && loop == LoopType.loop)
		{
			mf_Elapsed = delay;
			return;
		}
		tweens.Remove(this);
		if(args["oncomplete"] is string method)
		{
			((GameObject)args["oncompletetarget"] ?? mg_Target).SendMessage(method);
		}
	}

	void Apply(float t)
	{
		if(ms_Kind == "value")
		{
			if(args["onupdate"] is string method)
				mg_Target.SendMessage(method, Number("from") * (1 - t) + Number("to") * t);
			return;
		}
		Vector3 value = Current;
		if(ms_Kind == "shake")
		{
			// Shakes by up to the given amount on each named axis, fading out, and ends where it began.
			float swing = t >= 1 ? 0 : (1 - t) * (Math.Round(mf_Elapsed * 60) % 2 == 0 ? 1 : -1);
			value = start + new Vector3(Number("x"), Number("y"), Number("z")) * swing;
		}
		else
		{
			// Only the named axes move, so tweens on other axes of the same object run too.
			if(Has("x"))
				value.x = start.x * (1 - t) + Number("x") * t;
			if(Has("y"))
				value.y = start.y * (1 - t) + Number("y") * t;
			if(Has("z"))
				value.z = start.z * (1 - t) + Number("z") * t;
		}
		Current = value;
	}
}
