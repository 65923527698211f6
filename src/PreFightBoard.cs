using UnityEngine;

/// <summary>
/// The pre-fight board. It registers itself with PreFightManager and starts hidden.
/// </summary>
public class PreFightBoard : MonoBehaviour
{
	void Awake()
	{
		PreFightManager.getInstance().m_Board = this;
		gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Showing scales the board in and calls del when that ends.
	/// </summary>
	public void Show(bool b,EZAnimation.CompletionDelegate del)
	{
		gameObject.SetActive(b);
		if(b == true)
		{
			transform.localScale = new Vector3(0.5f,0.5f,1);
			AnimateScale.Do (
				gameObject, 
				EZAnimation.ANIM_MODE.To, 
				new Vector3(1,1,1),
				EZAnimation.GetInterpolator (EZAnimation.EASING_TYPE.ElasticOut),
				0.6f,
				0, 
				null,
				del
				);
		}
	}
}
