// A small working replacement for the iTween tweening library: only what MainMenu calls.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { easeOutBack, easeInBack, easeInBounce }

	public enum LoopType { none }

	private float from, to, time, elapsed;
	private EaseType easeType;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable();
		for (int i = 0; i < args.Length; i += 2)
		{
			hash[args[i]] = args[i + 1];
		}
		return hash;
	}

	/// <summary>
	/// Only the y, time and easeType keys are read; other keys that iTween honours, such as delay,
	/// are ignored here.
	/// </summary>
	public static void MoveTo(GameObject target, Hashtable args)
	{
		target.components.RemoveAll(component => component is iTween);
		iTween tween = target.AddComponent<iTween>();
		tween.from = target.transform.position.y;
		tween.to = (float)args["y"];
		tween.time = (float)args["time"];
		tween.easeType = (EaseType)args["easeType"];
	}

	private void Update()
	{
		elapsed += Time.deltaTime;
		float t = elapsed / time;
		transform.position.y = t < 1f ? from + (to - from) * Ease(easeType, t) : to;
		if (t >= 1f)
		{
			gameObject.components.Remove(this);
		}
	}

	private static float Ease(EaseType type, float t)
	{
		if (type == EaseType.easeInBack)
		{
			return t * t * (2.70158f * t - 1.70158f);
		}
		if (type == EaseType.easeOutBack)
		{
			return 1f - Ease(EaseType.easeInBack, 1f - t);
		}
		// Bounce-out played backwards: arcs of half-width w, halving.
		t = 2.75f * (1f - t);
		float w = 1f;
		while (t > 3f - 2f * w)
		{
			w /= 2f;
		}
		return w * w - (t - 3f + 3f * w) * (t - 3f + 3f * w);
	}
}
