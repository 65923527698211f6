using UnityEngine;

/// <summary>
/// The shop's back button: it hides the shop and shows the board it was opened from.
/// </summary>
public class ShopButton : MonoBehaviour
{
	void OnClick()
	{
		GameObject.Find ("SoundManager").GetComponent<SoundController>().Play_A_Sound("u_cancel");
		ShopManager.getInstance().m_Board.gameObject.SetActive(false);
		if(ShopManager.getInstance().m_FromBoard == FROMBOARD.MAINGAME)
		{
			MainGameManager.getInstance().Show(true,null);
		}
	}
}
