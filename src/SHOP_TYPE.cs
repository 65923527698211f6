/// <summary>
/// The shop's pages, in the order of ShopBoard.m_Pages.
/// </summary>
public enum SHOP_TYPE
{
	ROLE,
	PET,
	DIAMOND,
	HP,
	GOLD,
}
