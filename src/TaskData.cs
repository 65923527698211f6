using System.Collections.Generic;

/// <summary>
/// The task gifts and the current gold, silver and bronze tasks, and the check that finishes a task
/// in a run.
/// </summary>
public class TaskData
{
	public static List<GrowTaskGiftData> m_GrowTaskGiftList = new List<GrowTaskGiftData>();
	public static List<GrowTaskData> m_CurrentTaskList = new List<GrowTaskData>();
	
	/// <summary>
	/// Called on every score: each unfinished current task whose counter has reached its target is
	/// finished and counted toward the task gift, and the player is saved.
	/// </summary>
	public static void CheckCurrentGrowTaskisFinish()
	{
		bool changed = false;
		for(int i = 0; i < m_CurrentTaskList.Count; i++)
		{
			if(PlayerData.getInstance().GetTaskState(i) != TASKSTATE.finish && GetProgress(m_CurrentTaskList[i]) >= m_CurrentTaskList[i].m_TargetNum)
			{
				PlayerData.getInstance().SetTaskState(i, TASKSTATE.finish);
				PlayerData.getInstance().m_FinishTaskNum++;
				changed = true;
			}
		}
		if(changed)
		{
			PlayerData.getInstance().SaveData();
		}
	}
	
	static float GetProgress(GrowTaskData task)
	{
		switch(task.m_Type)
		{
		case "TotalEatStars":
			return GameData._TotalEatStars;
		case "NormalEatStars":
			return GameData._NormalEatStars;
		case "BigEatStars":
			return GameData._BigEatStars;
		case "NormalOnlyEatStars":
			return GameData._NormalOnlyEatStars;
		case "BigOnlyEatStars":
			return GameData._BigOnlyEatStars;
		case "EatAllEnemys":
			return GameData._OnceEatAllEnemysCount;
		case "GameMark":
			return GameData._OnceGameMark;
		case "Distance":
			return GameData._OnceDistance;
		case "EatCount":
			int count;
			PlayerBase.m_EatCount.TryGetValue(task.m_SpriteID, out count);
			return count;
		}
		return 0;
	}
}
