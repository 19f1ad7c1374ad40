// Stand-in for the LeanTween tweening library: only what FreeCash in CarChange and GameOver calls.
// A move is a component on the target that the host's frames run; it eases linearly.
using System;
using UnityEngine;

public static class LeanTween
{
	public static LTDescr move(Transform target, Vector3 to, float time)
	{
		var tween = target.gameObject.AddComponent<LTDescr>();
		tween.to = to;
		tween.time = time;
		return tween;
	}
}

public class LTDescr : MonoBehaviour
{
	public Vector3 to;
	public float time;
	float delay, elapsed;
	bool ignoreTimeScale;
	Vector3? from;
	Action onComplete;

	public LTDescr setIgnoreTimeScale(bool ignore) { ignoreTimeScale = ignore; return this; }
	public LTDescr setEaseSpring() => this;
	public LTDescr setDelay(float seconds) { delay = seconds; return this; }
	public LTDescr setOnComplete(Action action) { onComplete = action; return this; }

	void Update()
	{
		float step = Time.deltaTime * (ignoreTimeScale ? 1 : Time.timeScale);
		if ((delay -= step) > 0)
			return;
		from ??= transform.position;
		elapsed += step;
		transform.position = Vector3.Lerp(from.Value, to, elapsed / time);
		if (elapsed >= time) {
			enabled = false;
			onComplete?.Invoke();
		}
	}
}
