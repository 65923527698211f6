// Stand-in for the EZGUI animation plugin: tweens of a transform that call their end delegate.
using System;
using UnityEngine;

public class EZAnimation
{
	public delegate void CompletionDelegate(EZAnimation anim);
	public delegate float Interpolator(float time, float start, float delta, float duration);
	public enum ANIM_MODE { To }
	public enum EASING_TYPE { Linear, ElasticOut }

	private GameObject m_Target;
	private Vector3 m_Start, m_Delta;
	private Action<Vector3> m_Set;
	private Interpolator m_Interpolator;
	private float m_Elapsed, m_Duration, m_Delay;
	private CompletionDelegate m_EndDel;

	public static Interpolator GetInterpolator(EASING_TYPE type)
	{
		if(type == EASING_TYPE.Linear)
		{
			return (t, s, d, dur) => s + d * t / dur;
		}
		return (t, s, d, dur) =>
		{
			float x = t / dur;
			return s + d * (float)(Math.Pow(2, -10 * x) * Math.Sin((x - 0.075) * 2 * Math.PI / 0.3) + 1);
		};
	}

	protected static EZAnimation Do(GameObject go, Vector3 from, Vector3 to, Action<Vector3> set, Interpolator interp, float duration, float delay, CompletionDelegate endDel)
	{
		EZAnimation a = new EZAnimation { m_Target = go, m_Start = from, m_Delta = to - from, m_Set = set, m_Interpolator = interp, m_Duration = duration, m_Delay = delay, m_EndDel = endDel };
		Host.AddTween(a.Step);
		return a;
	}

	bool Step()
	{
		if(m_Target == null) return true;
		m_Elapsed += Time.deltaTime;
		float t = Math.Min(m_Elapsed - m_Delay, m_Duration);
		if(t < 0) return false;
		bool done = t >= m_Duration - 0.0001f;
		m_Set(done ? m_Start + m_Delta : new Vector3(m_Interpolator(t, m_Start.x, m_Delta.x, m_Duration), m_Interpolator(t, m_Start.y, m_Delta.y, m_Duration), m_Interpolator(t, m_Start.z, m_Delta.z, m_Duration)));
		if(done && m_EndDel != null) m_EndDel(this);
		return done;
	}
}

public class AnimateScale : EZAnimation
{
	public static EZAnimation Do(GameObject go, ANIM_MODE mode, Vector3 to, Interpolator interp, float duration, float delay, CompletionDelegate startDel, CompletionDelegate endDel)
	{
		return Do(go, go.transform.localScale, to, v => go.transform.localScale = v, interp, duration, delay, endDel);
	}
}

public class AnimatePosition : EZAnimation
{
	public static EZAnimation Do(GameObject go, ANIM_MODE mode, Vector3 to, Interpolator interp, float duration, float delay, CompletionDelegate startDel, CompletionDelegate endDel)
	{
		return Do(go, go.transform.localPosition, to, v => go.transform.localPosition = v, interp, duration, delay, endDel);
	}
}

public class AnimateRotation : EZAnimation
{
	public static EZAnimation Do(GameObject go, ANIM_MODE mode, Vector3 to, Interpolator interp, float duration, float delay, CompletionDelegate startDel, CompletionDelegate endDel)
	{
		return Do(go, go.transform.eulerAngles, to, v => go.transform.eulerAngles = v, interp, duration, delay, endDel);
	}
}
