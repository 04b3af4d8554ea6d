// Replacement for LeanTween (a Unity tween asset that no registry serves), written for this project
// from its callers: linear tweens that advance by Time.deltaTime in the engine's frames, each setting
// its final value before its completion runs.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum LeanTweenType
{
	linear,
	easeSpring
}

public class LTDescr
{
	internal GameObject gameObject;
	internal float time;
	internal float passed;
	internal Action<float> apply;
	internal Action onComplete;

	public LTDescr setOnComplete(Action onComplete)
	{
		this.onComplete = onComplete;
		return this;
	}

	// Every tween stays linear here.
	public LTDescr setEase(LeanTweenType easeType)
	{
		return this;
	}
}

// Runs as a component in the scene, as LeanTween does, so Engine.Reset ends its tweens.
public class LeanTween : MonoBehaviour
{
	private static LeanTween instance;
	private readonly List<LTDescr> tweens = new List<LTDescr>();

	// The alpha of the object's tk2dSprite color.
	public static LTDescr alpha(GameObject gameObject, float to, float time)
	{
		tk2dSprite sprite = gameObject.GetComponent<tk2dSprite>();
		// Without a tk2dSprite nothing fades here, while LeanTween itself fades the object's
		// renderer material.
		return Add(gameObject, time, sprite ? sprite.color.a : to, to, a =>
		{
			if (sprite)
			{
				sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b, a);
			}
		});
	}

	public static LTDescr moveLocal(GameObject gameObject, Vector3 to, float time)
	{
		Transform transform = gameObject.transform;
		Vector3 from = transform.localPosition;
		return Add(gameObject, time, ratio => transform.localPosition = Lerp(from, to, ratio));
	}

	public static LTDescr moveLocalX(GameObject gameObject, float to, float time)
	{
		Transform transform = gameObject.transform;
		return Add(gameObject, time, transform.localPosition.x, to, x => transform.localPosition = new Vector3(x, transform.localPosition.y, transform.localPosition.z));
	}

	public static LTDescr moveLocalY(GameObject gameObject, float to, float time)
	{
		Transform transform = gameObject.transform;
		return Add(gameObject, time, transform.localPosition.y, to, y => transform.localPosition = new Vector3(transform.localPosition.x, y, transform.localPosition.z));
	}

	// The local z angle; a target below 0 ends at its [0, 360) twin, as the transform reads it back.
	public static LTDescr rotateZ(GameObject gameObject, float to, float time)
	{
		Transform transform = gameObject.transform;
		return Add(gameObject, time, transform.localEulerAngles.z, to, z => transform.localEulerAngles = new Vector3(transform.localEulerAngles.x, transform.localEulerAngles.y, z));
	}

	public static LTDescr scale(GameObject gameObject, Vector3 to, float time)
	{
		Transform transform = gameObject.transform;
		Vector3 from = transform.localScale;
		return Add(gameObject, time, ratio => transform.localScale = Lerp(from, to, ratio));
	}

	// Drops the object's tweens without running their completions.
	public static void cancel(GameObject gameObject)
	{
		if (instance)
		{
			instance.tweens.RemoveAll(tween => tween.gameObject == gameObject);
		}
	}

	void Update()
	{
		foreach (LTDescr tween in tweens.ToArray())
		{
			if (!tweens.Contains(tween))
			{
				continue;
			}
			if (!tween.gameObject)
			{
				tweens.Remove(tween);
				continue;
			}
			tween.passed += Time.deltaTime;
			float ratio = tween.passed >= tween.time ? 1f : tween.passed / tween.time;
			tween.apply(ratio);
			if (ratio >= 1f)
			{
				tweens.Remove(tween);
				if (tween.onComplete != null)
				{
					tween.onComplete();
				}
			}
		}
	}

	private static LTDescr Add(GameObject gameObject, float time, Action<float> apply)
	{
		if (!instance)
		{
			instance = new GameObject("~LeanTween").AddComponent<LeanTween>();
		}
		LTDescr tween = new LTDescr { gameObject = gameObject, time = time, apply = apply };
		instance.tweens.Add(tween);
		return tween;
	}

	// One value that goes from one number to another.
	private static LTDescr Add(GameObject gameObject, float time, float from, float to, Action<float> set)
	{
		return Add(gameObject, time, ratio => set(Lerp(from, to, ratio)));
	}

	private static float Lerp(float from, float to, float ratio)
	{
		return ratio >= 1f ? to : from + (to - from) * ratio;
	}

	private static Vector3 Lerp(Vector3 from, Vector3 to, float ratio)
	{
		return new Vector3(Lerp(from.x, to.x, ratio), Lerp(from.y, to.y, ratio), Lerp(from.z, to.z, ratio));
	}
}
