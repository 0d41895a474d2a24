// Small working replacement of the iTween tween library: FadeTo (a sprite's alpha) and RotateTo
// (euler angles) over a time, linear or with the in-out bounce ease, once, looped or ping-pong.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum LoopType
	{
		none,
		loop,
		pingPong
	}

	public enum EaseType
	{
		linear,
		easeInOutBounce
	}

	private Action<float> apply;
	private float time = 1f;
	private float elapsed;
	private EaseType easeType;
	private LoopType loopType;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			table[args[i]] = args[i + 1];
		}
		return table;
	}

	public static void FadeTo(GameObject target, Hashtable args)
	{
		SpriteRenderer renderer = target.GetComponent<SpriteRenderer>();
		float from = renderer.color.a, to = (float) args["alpha"];
		Launch(target, args, p =>
		{
			Color color = renderer.color;
			color.a = from + (to - from) * p;
			renderer.color = color;
		});
	}

	public static void RotateTo(GameObject target, Hashtable args)
	{
		Transform transform = target.transform;
		Vector3 from = transform.eulerAngles, to = (Vector3) args["rotation"];
		Launch(target, args, p => transform.eulerAngles = from + (to - from) * p);
	}

	private static void Launch(GameObject target, Hashtable args, Action<float> apply)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.apply = apply;
		tween.time = args.ContainsKey("time") ? (float) args["time"] : 1f;
		// With no easetype given, this stub eases linearly, while iTween's default ease is
		// easeOutExpo.
		tween.easeType = args.ContainsKey("easetype") ? (EaseType) args["easetype"] : EaseType.linear;
		tween.loopType = args.ContainsKey("looptype") ? (LoopType) args["looptype"] : LoopType.none;
	}

	private void Update()
	{
		elapsed += Time.deltaTime;
		float p = elapsed / time;
		if (loopType == LoopType.none)
		{
			// With no loop the stub holds the end value and keeps its component, whereas iTween
			// removes the tween once it finishes.
			p = Math.Min(p, 1f);
		}
		else if (loopType == LoopType.loop)
		{
			p %= 1f;
		}
		else
		{
			p %= 2f;
			p = p > 1f ? 2f - p : p;
		}
		apply(easeType == EaseType.linear ? p : EaseInOutBounce(p));
	}

	private static float EaseOutBounce(float p)
	{
		if (p < 1f / 2.75f)
		{
			return 7.5625f * p * p;
		}
		if (p < 2f / 2.75f)
		{
			p -= 1.5f / 2.75f;
			return 7.5625f * p * p + 0.75f;
		}
		if (p < 2.5f / 2.75f)
		{
			p -= 2.25f / 2.75f;
			return 7.5625f * p * p + 0.9375f;
		}
		p -= 2.625f / 2.75f;
		return 7.5625f * p * p + 0.984375f;
	}

	private static float EaseInOutBounce(float p)
	{
		return p < 0.5f ? (1f - EaseOutBounce(1f - p * 2f)) * 0.5f : EaseOutBounce(p * 2f - 1f) * 0.5f + 0.5f;
	}
}
