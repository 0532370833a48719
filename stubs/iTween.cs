// Stand-in for the iTween animation library: Hash and ScaleTo, a linear tween of localScale over "time".
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType
	{
		linear
	}

	private Vector3 From;
	private Vector3 To;
	private float Duration;
	private float Elapsed;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			table[args[i]] = args[i + 1];
		}
		return table;
	}

	/// <summary>
	/// Only x, y, z and time are read, and the scale always moves linearly; iTween itself also
	/// honours easetype, delay and other keys.
	/// </summary>
	public static void ScaleTo(GameObject target, Hashtable args)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.From = target.transform.localScale;
		tween.To = new Vector3(Value(args, "x", tween.From.x), Value(args, "y", tween.From.y), Value(args, "z", tween.From.z));
		tween.Duration = Value(args, "time", 1);
	}

	private static float Value(Hashtable args, string key, float default_value)
	{
		return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : default_value;
	}

	void Update()
	{
		this.Elapsed += Time.deltaTime;
		float rate = this.Duration <= 0 ? 1 : Mathf.Min(1, this.Elapsed / this.Duration);
		this.transform.localScale = this.From + (this.To - this.From) * rate;
		if (rate >= 1)
		{
			Destroy(this);
		}
	}
}
