using UnityEngine;

/// <summary>
/// On the intro prefab that Loop.BeginAnim spawns. Once the intro has played (m_PlayTime) the run
/// starts: the normal form spawns, and a begin-dash item starts the begin dash.
/// </summary>
public class HRunning : MonoBehaviour
{
	public float m_PlayTime = 1.5f;

	void Start()
	{
		Invoke("_Played", m_PlayTime);
	}
	
	void _Played()
	{
		GameObject.Find("Controllers/Manager").GetComponent<Loop>().Init01();
		GameData._GameStart = true;
		if(GameData._Item_BeginRunDistance != 0)
		{
			GameData.Running(GameData.RUNNING_TYPE.BEGIN_RUNNING);
		}
		Destroy(gameObject);
	}
}
