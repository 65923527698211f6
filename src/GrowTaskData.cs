/// <summary>
/// One task: its text key, its skip cost, and the run counter (m_Type) that must reach m_TargetNum.
/// An "EatCount" task counts the sprites of ID m_SpriteID that a run ate.
/// </summary>
public class GrowTaskData
{
	public string m_TipsKey;
	public int m_SkipDiamonds;
	public string m_Type;
	public int m_SpriteID;
	public int m_TargetNum;
}
