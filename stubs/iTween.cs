// Stand-in for the iTween tweening library: only what CarChange.Buy calls. MoveTo moves the local x
// over "time" seconds (1 when not given) after "delay", handed on to the LeanTween stand-in's move.
using System.Collections;
using UnityEngine;

public static class iTween
{
	public enum EaseType { linear, easeInOutBounce }
	public enum LoopType { none }

	public static Hashtable Hash(params object[] args)
	{
		var hash = new Hashtable();
		for (int i = 0; i < args.Length; i += 2)
			hash[args[i]] = args[i + 1];
		return hash;
	}
	public static void MoveTo(GameObject target, Hashtable args)
	{
		var to = target.transform.position;
		to.x = (float)args["x"];
		LeanTween.move(target.transform, to, args["time"] as float? ?? 1).setDelay(args["delay"] as float? ?? 0);
	}
}
