using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The fight HUD. It registers itself with FightUiManager. Each effect bar counts down the time or the
/// distance its effect has left and goes when that ends.
/// </summary>
public class FightUiBoard : MonoBehaviour
{
	public tk2dTextMesh m_MarkLabel;
	public GameObject m_SignObj;
	public tk2dTextMesh m_ItemLabel;
	public GameObject m_FlyLabel;//template of the flying score
	public GameObject m_TimeBar;//template of an effect bar
	
	class TimeBar
	{
		public tk2dTextMesh m_Label;
		public float m_Start;
		public float m_Total;
		public bool m_ByDistance;
	}
	private Dictionary<int, TimeBar> m_Bars = new Dictionary<int, TimeBar>();
	
	void Awake()
	{
		FightUiManager.getInstance().m_FightUiBoard = this;
	}
	
	void Update()
	{
		foreach(int id in new List<int>(m_Bars.Keys))
		{
			TimeBar bar = m_Bars[id];
			float left = bar.m_Total - ((bar.m_ByDistance ? GameData._OnceDistance : Time.time) - bar.m_Start);
			if(left <= 0)
			{
				Destroy(bar.m_Label.gameObject);
				m_Bars.Remove(id);
			}
			else
			{
				bar.m_Label.text = UiProperties.GetDict("Item" + id) + " " + (bar.m_ByDistance ? left.ToString("0") + "m" : left.ToString("0.0") + "s");
			}
		}
	}
	
	/// <summary>
	/// The giant form's bar, under ID 0.
	/// </summary>
	public void ShowBigTimeBar(float time)
	{
		ShowItemTimeBar(0, time, 0, false);
	}
	
	/// <summary>
	/// A bar for the goodie of that ID, by time or, with byDistance, by distance; a new one restarts it.
	/// </summary>
	public void ShowItemTimeBar(int id, float time, int distance, bool byDistance)
	{
		TimeBar bar;
		if(!m_Bars.TryGetValue(id, out bar))
		{
			bar = new TimeBar();
			GameObject obj = Instantiate(m_TimeBar) as GameObject;
			obj.transform.parent = transform;
			obj.SetActive(true);
			bar.m_Label = obj.GetComponent<tk2dTextMesh>();
			m_Bars[id] = bar;
		}
		bar.m_ByDistance = byDistance;
		bar.m_Total = byDistance ? distance : time;
		bar.m_Start = byDistance ? GameData._OnceDistance : Time.time;
	}
}
