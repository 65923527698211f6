// Stand-in for the iTween plugin: a shake of an object's position that settles back where it was.
using System;
using UnityEngine;

public class iTween
{
	static System.Random s_Random = new System.Random();

	public static void ShakePosition(GameObject target, Vector3 amount, float time)
	{
		Vector3 origin = target.transform.position;
		float elapsed = 0;
		Host.AddTween(() =>
		{
			elapsed += Time.deltaTime;
			if(target == null) return true;
			float k = elapsed < time ? (float)(s_Random.NextDouble() * 2 - 1) : 0;
			target.transform.position = origin + new Vector3(amount.x * k, amount.y * k, amount.z * k);
			return elapsed >= time;
		});
	}
}
