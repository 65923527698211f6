/*
 * "Getbutton" claims the current growth gift. It adds the gift's diamonds, advances the gift
 * index, saves, and refreshes the resource bar and main board. Any other name closes the gift
 * board.
 */
using UnityEngine;

public class TaskGiftButton : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	
		void OnClick()
	{
		if(gameObject.name == "Getbutton")
		{
			GameObject.Find ("SoundManager").GetComponent<SoundController>().Play_A_Sound("S_Water");	
			PlayerData.getInstance().m_Diamonds += TaskData.m_GrowTaskGiftList[PlayerData.getInstance().m_GrowTaskGiftIndex].m_RewardDiamonds;
			PlayerData.getInstance().m_GrowTaskGiftIndex++;
			// Example: with 4 gifts, claiming at index 2 moves to 3, which is Count-1. The count
			// resets and the last entry shows as not claimable.
			if(PlayerData.getInstance().m_GrowTaskGiftIndex>=TaskData.m_GrowTaskGiftList.Count-1)
			{
				PlayerData.getInstance().m_FinishTaskNum = 0;
			}
			PlayerData.getInstance().SaveData();

			ResourceManager.getInstance().m_Board.ReFeshResource();
			MainGameManager.getInstance().m_Board.ReFreshTask();
			// Hiding and then showing rebuilds the board from the new index and replays the
			// pop-in.
			MainGameManager.getInstance().m_TaskGiftBoard.Show(false);
			MainGameManager.getInstance().m_TaskGiftBoard.Show(true);
		}
		else
		{
			GameObject.Find ("SoundManager").GetComponent<SoundController>().Play_A_Sound("u_cancel");	
			MainGameManager.getInstance().m_TaskGiftBoard.Show(false);
		}
	}
}
