using UnityEngine;

/// <summary>
/// One of the main menu's three task items. The item is its own skip button: its collider takes taps
/// while the task is unfinished.
/// </summary>
public class PauseTaskItem : MonoBehaviour
{
	public int m_Index;//0 gold, 1 silver, 2 bronze
	public tk2dTextMesh m_TaskLabel;
	public GameObject m_FinishObj;
	private GrowTaskData m_Task;
	
	public void ReFresh(GrowTaskData task)
	{
		m_Task = task;
		m_TaskLabel.text = UiProperties.GetDict(task.m_TipsKey);
		bool finish = PlayerData.getInstance().GetTaskState(m_Index) == TASKSTATE.finish;
		m_FinishObj.SetActive(finish);
		collider.enabled = !finish;
	}
	
	public void RollTask()
	{
		transform.eulerAngles = new Vector3(90f, 0f, 0f);
		AnimateRotation.Do(
			gameObject,
			EZAnimation.ANIM_MODE.To,
			new Vector3(0f, 0f, 0f),
			EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.Linear),
			0.3f,
			0f,
			null,
			null
			);
		ReFresh(m_Task);
	}
	
	void OnClick()
	{
		MainGameManager.getInstance().m_SkipTaskBoard.Show(UiProperties.GetDict(m_Task.m_TipsKey), m_Task.m_SkipDiamonds, m_Index);
	}
}
