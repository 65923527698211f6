/// <summary>
/// One task gift: its tips, the diamonds it gives and the finished tasks it needs.
/// </summary>
public class GrowTaskGiftData
{
	public string m_GiftTipsKey;
	public int m_RewardDiamonds;
	public int m_TaskNum;
}
