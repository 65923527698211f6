/*
 * Popup showing progress toward the growth gift at m_GrowTaskGiftIndex. It registers itself in
 * Awake and starts hidden. Show(true) fills it through _init and scales it in from half size.
 * Show(false) only deactivates it.
 */
using UnityEngine;

public class TaskGiftBoard : MonoBehaviour
{
	public tk2dTextMesh m_TipsLabel;
	public tk2dTextMesh m_ProgressLabel;
	public tk2dTextMesh m_NumLabel;
	public tk2dClippedSprite m_ProgressBar;
	public GameObject m_UnFinishIcon;
	public GameObject m_GetRewardButton;

	void Awake()
	{
		MainGameManager.getInstance().m_TaskGiftBoard = this;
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
	
	
	public void Show(bool b)
	{
		if(b == false)
		{
			gameObject.SetActive(false);
		}
		else
		{
			_init();
			transform.localScale = new Vector3(0.5f,0.5f,1);
			AnimateScale.Do (
				gameObject, 
				EZAnimation.ANIM_MODE.To, 
				new Vector3(1,1,1),
				EZAnimation.GetInterpolator (EZAnimation.EASING_TYPE.ElasticOut),
				0.6f,
				0, 
				null,//无用参数
				null//无用参数
				);
			gameObject.SetActive(true);
		}
	}
	
	
	void _init()
	{
		// m_GrowTaskGiftIndex must be a valid index into m_GrowTaskGiftList.
		GrowTaskGiftData gift = TaskData.m_GrowTaskGiftList[PlayerData.getInstance().m_GrowTaskGiftIndex];
		m_TipsLabel.text = UiProperties.GetDict(gift.m_GiftTipsKey);
		m_NumLabel.text = "X "+gift.m_RewardDiamonds.ToString();
		m_ProgressLabel.text = PlayerData.getInstance().m_FinishTaskNum.ToString()+"/"+gift.m_TaskNum.ToString();
		// The last entry counts as the end: progress resets to zero, the claim collider is
		// disabled and the bar is full. The progress label above was already written with the old
		// count.
		if(PlayerData.getInstance().m_GrowTaskGiftIndex>=TaskData.m_GrowTaskGiftList.Count-1)
		{
			PlayerData.getInstance().m_FinishTaskNum = 0;
			m_UnFinishIcon.SetActive(true);
			m_GetRewardButton.GetComponent<BoxCollider>().enabled = false;
			m_ProgressBar.ClipRect = new Rect(0,0,1,1);
		}
		else
		{
		// Threshold reached: claiming is enabled and the bar is shown full.
		if(PlayerData.getInstance().m_FinishTaskNum>=gift.m_TaskNum)
		{
			m_UnFinishIcon.SetActive(false);
			m_GetRewardButton.GetComponent<BoxCollider>().enabled = true;
			m_ProgressBar.ClipRect = new Rect(0,0,1,1);
		}
		else
		{
			m_UnFinishIcon.SetActive(true);
			m_GetRewardButton.GetComponent<BoxCollider>().enabled = false;
			// The cast avoids integer division; 3 of 8 tasks gives a clip width of 0.375. A
			// non-negative count never reaches here with m_TaskNum zero, because the branch above
			// catches it.
			float progress = (float)PlayerData.getInstance().m_FinishTaskNum /gift.m_TaskNum;
			m_ProgressBar.ClipRect = new Rect(0,0,progress,1);
		}
		}
	}
}
