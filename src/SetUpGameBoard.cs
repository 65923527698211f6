using UnityEngine;

/// <summary>
/// The settings board. It registers itself with SetUpGameManager and starts hidden.
/// </summary>
public class SetUpGameBoard : MonoBehaviour
{
	void Awake()
	{
		SetUpGameManager.getInstance().m_Board = this;
		gameObject.SetActive(false);
	}
}
