/*
 * Skip-task confirmation popup. Show stores the index and diamond cost in MainGameManager for
 * SkipTaskButton, fills the labels, and pops in from half size with an elastic 0.6 second scale.
 */
using UnityEngine;

public class SkipTaskBoard : MonoBehaviour
{
	public tk2dTextMesh m_TipsLabel;
	public tk2dTextMesh m_NumLabel;

	void Awake()
	{
		MainGameManager.getInstance().m_SkipTaskBoard = this;
		gameObject.SetActive(false);
	}
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	
	public void Show(string Tips,int num,int index)
	{
		// Example: Show(tips, 5, 1) sets the cost to 5 and slot 1, which SkipTaskButton maps to
		// the silver task.
		MainGameManager.getInstance().m_SkipCurrentIndex = index;
		MainGameManager.getInstance().m_SkipDiamonds = num;
		m_TipsLabel.text = Tips;
		m_NumLabel.text = "X "+num.ToString();
		gameObject.SetActive(true);
		
		transform.localScale = new Vector3(0.5f,0.5f,1);
		AnimateScale.Do (
			gameObject, 
			EZAnimation.ANIM_MODE.To, 
			new Vector3(1,1,1f),
			EZAnimation.GetInterpolator (EZAnimation.EASING_TYPE.ElasticOut),
			0.6f,
			0, 
			null,//无用参数
			null//无用参数
			);
	}
}
