// Small replacement for the GoKit tween library: eased localScale tweens run by Go.update.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Tweens localScale only when Go.update is called; each tween reads its start scale after its
/// delay runs out and ends exactly on the target scale.
/// </summary>
public enum EaseType { Linear, QuartOut }

public class TweenConfig
{
	public EaseType easeType;
	public Vector3 end;
	public float delay;
	public void setEaseType(EaseType easeType) { this.easeType = easeType; }
	public void scale(Vector3 end) { this.end = end; }
	public void setDelay(float delay) { this.delay = delay; }
}

public static class Go
{
	class Tween { public Transform target; public float duration, elapsed; public TweenConfig config; public Vector3? start; }

	static List<Tween> tweens = new List<Tween>();

	public static void to(Transform target, float duration, TweenConfig config)
	{
		tweens.Add(new Tween { target = target, duration = duration, elapsed = -config.delay, config = config });
	}

	public static void update(float deltaTime)
	{
		foreach (Tween tween in tweens.ToArray())
		{
			tween.elapsed += deltaTime;
			if (tween.elapsed < 0) continue;
			if (tween.start == null) tween.start = tween.target.localScale;
			Vector3 start = tween.start.Value, end = tween.config.end;
			float t = Math.Min(tween.elapsed / tween.duration, 1f), q = 1f - t;
			float p = tween.config.easeType == EaseType.QuartOut ? 1f - q * q * q * q : t;
			tween.target.localScale = t < 1f ? new Vector3(start.x + (end.x - start.x) * p, start.y + (end.y - start.y) * p, start.z + (end.z - start.z) * p) : end;
			if (t >= 1f) tweens.Remove(tween);
		}
	}
}
