using UnityEngine;

/// <summary>
/// Lazily created singleton of the fight HUD: the mark, its sign, the flying scores and the used items.
/// </summary>
public class FightUiManager
{
	private static FightUiManager m_Manger;
	public FightUiBoard m_FightUiBoard;
	private FightUiManager()
	{
		
	}
	
	public static FightUiManager getInstance()
	{
		if(m_Manger == null)
		{
			m_Manger = new FightUiManager();
		}
		return m_Manger;
	}
	
	public void SetMark()
	{
		m_FightUiBoard.m_MarkLabel.text = GameData._OnceGameMark.ToString();
	}
	
	/// <summary>
	/// The mark's sign springs out and back to show a score.
	/// </summary>
	public void ShowSignSorce()
	{
		GameObject sign = m_FightUiBoard.m_SignObj;
		sign.transform.localScale = new Vector3(1.3f, 1.3f, 1f);
		AnimateScale.Do(sign, EZAnimation.ANIM_MODE.To, new Vector3(1, 1, 1), EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.Linear), 0.2f, 0f, null, null);
	}
	
	/// <summary>
	/// The score rises from where it was made and goes.
	/// </summary>
	public void ShowFlyLabel(int mark, Vector3 position)
	{
		GameObject fly = Object.Instantiate(m_FightUiBoard.m_FlyLabel, position, Quaternion.identity) as GameObject;
		fly.GetComponent<tk2dTextMesh>().text = "+" + mark.ToString();
		fly.SetActive(true);
		AnimatePosition.Do(fly, EZAnimation.ANIM_MODE.To, position + Vector3.up, EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.Linear), 0.8f, 0f, null, e => Object.Destroy(fly));
	}
	
	public void UsedItem(int id)
	{
		m_FightUiBoard.m_ItemLabel.text = UiProperties.GetDict("Item" + id) + " " + UiProperties.GetDict("Used");
	}
}
