// Small working replacement for iTween's MoveTo: a component that moves its object along a
// path, or to an x or y, in world space on scaled time, then sends the oncomplete message.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeInSine, easeInQuad, easeInOutQuad, easeOutExpo }

	Vector3[] points;
	float duration, elapsed;
	EaseType ease;
	Hashtable args;
	bool done;

	/// <summary>
	/// An unpaired last argument is dropped silently here; iTween logs an error and returns null
	/// for an odd count.
	/// </summary>
	public static Hashtable Hash (params object[] args)
	{
		Hashtable hash = new Hashtable ();
		for (int i = 0; i + 1 < args.Length; i += 2)
			hash [args [i]] = args [i + 1];
		return hash;
	}

	/// <summary>A path is followed from where the object stands; "time" or else "speed" sets how long.</summary>
	public static void MoveTo (GameObject target, Hashtable args)
	{
		iTween tween = target.AddComponent<iTween> ();
		Vector3 from = target.transform.position, to = from;
		if (args.ContainsKey ("x"))
			to.x = Convert.ToSingle (args ["x"]);
		if (args.ContainsKey ("y"))
			to.y = Convert.ToSingle (args ["y"]);
		tween.points = new[] { from }.Concat (args.ContainsKey ("path") ? (Vector3[])args ["path"] : new[] { to }).ToArray ();
		tween.duration = args.ContainsKey ("time") ? Convert.ToSingle (args ["time"]) : tween.Length () / Convert.ToSingle (args ["speed"]);
		tween.ease = args.ContainsKey ("easeType") ? (EaseType)args ["easeType"] : EaseType.linear;
		tween.args = args;
	}

	/// <summary>
	/// Draws nothing here; iTween draws the path as gizmos.
	/// </summary>
	public static void DrawPath (Vector3[] path)
	{
	}

	float Length ()
	{
		float sum = 0f;
		for (int i = 1; i < points.Length; i++)
			sum += Vector3.Distance (points [i - 1], points [i]);
		return sum;
	}

	static float Eased (EaseType type, float t)
	{
		switch (type) {
		case EaseType.easeInSine:
			return 1f - (float)Math.Cos (t * Math.PI / 2);
		case EaseType.easeInQuad:
			return t * t;
		case EaseType.easeInOutQuad:
			return t < 0.5f ? 2f * t * t : 1f - (2f - 2f * t) * (2f - 2f * t) / 2f;
		case EaseType.easeOutExpo:
			return t >= 1f ? 1f : 1f - (float)Math.Pow (2, -10 * t);
		default:
			return t;
		}
	}

	Vector3 PointAt (float share)
	{
		float left = share * Length ();
		for (int i = 1; i < points.Length; i++) {
			float segment = Vector3.Distance (points [i - 1], points [i]);
			if (segment > 0f && left <= segment)
				return points [i - 1] + (points [i] - points [i - 1]) * (left / segment);
			left -= segment;
		}
		return points [points.Length - 1];
	}

	void Update ()
	{
		if (done)
			return;
		elapsed += Time.deltaTime;
		float t = duration > 0f ? Math.Min (1f, elapsed / duration) : 1f;
		transform.position = t >= 1f ? points [points.Length - 1] : PointAt (Eased (ease, t));
		if (t < 1f)
			return;
		done = true;
		Destroy (this);
		if (!args.ContainsKey ("oncomplete"))
			return;
		GameObject target = args ["oncompletetarget"] as GameObject ?? gameObject;
		if (args.ContainsKey ("oncompleteparams"))
			target.SendMessage ((string)args ["oncomplete"], args ["oncompleteparams"]);
		else
			target.SendMessage ((string)args ["oncomplete"]);
	}
}
