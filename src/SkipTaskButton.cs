/*
 * Handles the skip popup's buttons. OK spends the stored cost if the player can afford it and
 * marks the stored slot's task finished. It then adds progress, refreshes the main board and
 * resources, and saves. Otherwise it sends a diamond purchase request. Any other name cancels.
 */
using UnityEngine;

public class SkipTaskButton : MonoBehaviour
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
		if(gameObject.name == "OKbutton")
		{
			GameObject.Find ("SoundManager").GetComponent<SoundController>().Play_A_Sound("S_Water");	
			// Example: 12 diamonds with a cost of 5 leaves 7.
			if(PlayerData.getInstance().m_Diamonds>=MainGameManager.getInstance().m_SkipDiamonds)
			{
				PlayerData.getInstance().m_Diamonds -= MainGameManager.getInstance().m_SkipDiamonds;
				// Slots 0, 1 and 2 map to gold, silver and bronze; any other index still spends
				// diamonds and counts progress.
				switch(MainGameManager.getInstance().m_SkipCurrentIndex)
				{
				case 0:
					PlayerData.getInstance().m_GrowGoldTaskisState = TASKSTATE.finish;
					break;
				case 1:
					PlayerData.getInstance().m_GrowSilverTaskState = TASKSTATE.finish;
					break;
				case 2:
					PlayerData.getInstance().m_GrowBronzeTaskState = TASKSTATE.finish;
					break;
				}
				PlayerData.getInstance().m_FinishTaskNum++;//添加进度

				// ReFreshTask compares the new count with the current gift's threshold to pick the
				// gift button animation.
				MainGameManager.getInstance().m_Board.ReFreshTask();
				MainGameManager.getInstance().m_SkipTaskBoard.gameObject.SetActive(false);
				ResourceManager.getInstance().m_Board.ReFeshResource();//资源刷新
				
				PlayerData.getInstance().SaveData();
				
			
			}
			else
			{
				using(AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
				{
					using(AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
					{
						AndroidJavaClass payClass = new AndroidJavaClass("com.Mammoth.KuiBa.PayClass");
						// Requests the pay index of the second diamond shop entry; no diamonds are
						// spent and the popup stays open.
						payClass.CallStatic("Pay",ShopData.m_DiamondShopList[1].m_PayIndex.ToString());//请求购买指令
					}
				}
			}
		}
		else
		{
			// Any name other than "OKbutton" acts as cancel.
			GameObject.Find ("SoundManager").GetComponent<SoundController>().Play_A_Sound("u_cancel");	
			MainGameManager.getInstance().m_SkipTaskBoard.gameObject.SetActive(false);
		}
	}
	
	
}
