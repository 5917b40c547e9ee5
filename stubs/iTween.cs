// A small working replacement for the iTween tweening library, which no registry serves: only what the
// scripts call. MoveTo slides the target's y to the hash's "y" over its "time" seconds, on the curve its
// "easeType" names, a step on each Update that the start runs; a new MoveTo restarts from where the
// target stands.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { easeOutBack, easeInBack }
	public enum LoopType { none }

	float fromY, toY, time, elapsed;
	EaseType easeType;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable();
		for (int i = 0; i < args.Length; i += 2)
			hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		iTween tween = target.GetComponent<iTween>() ?? target.AddComponent<iTween>();
		tween.fromY = target.transform.position.y;
		tween.toY = (float)args["y"];
		tween.time = (float)args["time"];
		tween.easeType = (EaseType)args["easeType"];
		tween.elapsed = 0;
	}

	void Update()
	{
		if (elapsed >= time)
			return;
		elapsed += Time.deltaTime;
		double u = System.Math.Min(elapsed / time, 1), s = 1.70158;
		double k = easeType == EaseType.easeOutBack ? 1 + (s + 1) * (u - 1) * (u - 1) * (u - 1) + s * (u - 1) * (u - 1) : (s + 1) * u * u * u - s * u * u;
		transform.position = new Vector3(transform.position.x, (float)(fromY + (toY - fromY) * k), transform.position.z);
	}
}
