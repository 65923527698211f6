using UnityEngine;

/// <summary>
/// The revive board; while it is up the run stands still. It registers itself with ReviveManager and starts hidden.
/// </summary>
public class ReviveBoard : MonoBehaviour
{
	void Awake()
	{
		ReviveManager.getInstance().m_Board = this;
		gameObject.SetActive(false);
	}
}
