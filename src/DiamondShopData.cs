/// <summary>
/// One row of the diamond shop: the billing SDK's index of its purchase.
/// </summary>
public class DiamondShopData
{
	public int m_PayIndex;
}
