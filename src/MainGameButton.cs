/*
 * Handles clicks for many main-menu buttons with one component, choosing the action by the clicked
 * object's name. Clicks are ignored while GameManager.OpUnLock is false. MainGameBoard.Show clears
 * that flag, and MainGameManager.RemoveLock sets it again when the board's line animation ends.
 * Most cases hide the main board with a completion delegate and open a shop or another board.
 * OnDown and OnRelease tint optional mask sprites for press feedback.
 */
using UnityEngine;

public class MainGameButton : MonoBehaviour
{
	
	public tk2dSlicedSprite m_MaskSpr;
	public tk2dSprite m_MaskSprex;
	// Use this for initialization
	void Awake ()
	{
		// Masks start fully transparent; either sprite may be left unassigned, hence the null
		// checks.
		if(m_MaskSpr!=null)
			m_MaskSpr.color = Color.clear;
		if(m_MaskSprex!=null)
			m_MaskSprex.color = Color.clear;
	}
	
	void Start ()
	{
	
	}
	
	void Update ()
	{
	
	}
	//处理按钮点击事件
	void OnClick()
	{
		// The early return also skips the click sound played after the switch.
		if(GameManager.getInstance().OpUnLock==false)
			return;
		// Matching is on the exact object name with no default case, so a renamed button does
		// nothing except play the sound.
		switch(transform.name)
		{
		case "RoleButton":
			Debug.Log("RoleButton");
			// The shop opens at once while the board hides; EndDel deactivates the board only when
			// the rotation animation completes.
			MainGameManager.getInstance().m_Board.Show(false,MainGameManager.getInstance().EndDel);
			ShopManager.getInstance().Show(true,SHOP_TYPE.ROLE);
			break;
		case "PetButton":
			Debug.Log("PetButton");
			MainGameManager.getInstance().m_Board.Show(false,MainGameManager.getInstance().EndDel);
			ShopManager.getInstance().Show(true,SHOP_TYPE.PET);
			break;
		case "BeginGame":
			Debug.Log("BeginGame");
			// EndDelGotoPre deactivates the board and then shows the pre-fight board, so that
			// board appears only after the hide animation ends.
			MainGameManager.getInstance().m_Board.Show(false,MainGameManager.getInstance().EndDelGotoPre);
			break;
		case "SetGameButton":
			Debug.Log("SetGameButton");
			SetUpGameManager.getInstance().Show(true);
			break;
		case "GiftButton":
			Debug.Log("GiftButton");
			MainGameManager.getInstance().m_TaskGiftBoard.Show(true);
			break;
		case "MailButton":
			Debug.Log("MailButton");
			// The mail button only reveals the placeholder panel, which "OKbuttonUnFinishBoard"
			// hides again.
			MainGameManager.getInstance().m_Board.unFinishObj.SetActive(true);
			break;
		case "RankButton":
			// The ranking board opens only in the ShowRankBoard callback, which ignores the reply
			// body.
			NetBase net=new NetBase(NetConfig.NetRankAdress);
			net.AddValue("userId",PlayerData.getInstance().m_guid);
			net.m_func=ShowRankBoard;
			net.send(false);
				Debug.Log("RankButton");
			break;
		case "AddDiamondButton":
			Debug.Log("AddDiamondButton");
			MainGameManager.getInstance().m_Board.Show(false,MainGameManager.getInstance().EndDel);
			// The pre-fight board is hidden too, with no callback, so these shop buttons work from
			// either board.
			PreFightManager.getInstance().Show(false,null);
			ShopManager.getInstance().Show(true,SHOP_TYPE.DIAMOND);
			break;
		case "AddHpButton":
			
			MainGameManager.getInstance().m_Board.Show(false,MainGameManager.getInstance().EndDel);
            PreFightManager.getInstance().Show(false, null);
			ShopManager.getInstance().Show(true,SHOP_TYPE.HP);
			Debug.Log("AddHpButton");
			break;
		case "AddMoneyButton":
			MainGameManager.getInstance().m_Board.Show(false,MainGameManager.getInstance().EndDel);
            PreFightManager.getInstance().Show(false, null);
			ShopManager.getInstance().Show(true,SHOP_TYPE.GOLD);
			Debug.Log("AddMoneyButton");
			break;
		case "OKbuttonUnFinishBoard":
			MainGameManager.getInstance().m_Board.unFinishObj.SetActive(false);
			break;
			
		case "OKbuttonNetError":
			GameObject.Find("NetObj").GetComponent<NetOBj>().NetError.SetActive(false);
			break;
		case "OKbuttonNetErrorWithLogin":
			GameObject.Find("NetObj").GetComponent<NetOBj>().NetErrorWithLogin.SetActive(false);
			// Login is cleared on the first dismissal, so the secret shop opens at most once per
			// set flag.
			if(GameManager.getInstance().Login == true)
			{
				GameManager.getInstance().Login = false;
				SecretShopManager.getInstance().Show(true);

			}
			
			break;
		case "UrlButton":
			// Asks the Android pay class for its "moreGame" action, then also opens a web page.
			using(AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
			{
				using(AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
				{
					using(AndroidJavaClass payClass = new AndroidJavaClass("com.Mammoth.KuiBa.PayClass"))
					{
						payClass.CallStatic("moreGame");
					}
				}
			}
		
			Application.OpenURL("http://play.cn");
			break;
		}
		// Every click that passes the lock plays S_Water, including names that match no case.
		GameObject.Find ("SoundManager").GetComponent<SoundController>().Play_A_Sound("S_Water");	
	}
	
	
	void OnRelease()//按下之后显示用的
	{
		if(m_MaskSpr!=null)
			m_MaskSpr.color = Color.clear;
		if(m_MaskSprex!=null)
			m_MaskSprex.color = Color.clear;
	}
	
	/// <summary>
	/// Pressing tints the masks white; OnRelease returns them to clear.
	/// </summary>
	void OnDown()
	{
		if(m_MaskSpr!=null)
		m_MaskSpr.color = Color.white;
		if(m_MaskSprex!=null)
		m_MaskSprex.color = Color.white;
	}



	/// <summary>
	/// The Json argument is unused; the board always opens on the Today tab.
	/// </summary>
	private void ShowRankBoard(string Json)
	{
		RankManager.getInstance().Show(true,RANK_TYPE.Today);
	}
}
