/// <summary>
/// Lazily created singleton that loads the task data file into TaskData.
/// </summary>
public class BuildTaskConfigurations
{
	private static BuildTaskConfigurations m_Build;

	private BuildTaskConfigurations()
	{
		
	}
	
	public static BuildTaskConfigurations getInstance()
	{
		if(m_Build == null)
		{
			m_Build = new BuildTaskConfigurations();
		}
		return m_Build;
	}
	
	public void GetTaskConfigurations()
	{
		TaskData.m_GrowTaskGiftList = GlobalConfigData.Read<System.Collections.Generic.List<GrowTaskGiftData>>("Data/TaskConfig", "GrowTaskGifts");
		TaskData.m_CurrentTaskList = GlobalConfigData.Read<System.Collections.Generic.List<GrowTaskData>>("Data/TaskConfig", "CurrentTasks");
	}
}
