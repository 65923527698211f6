using System.Collections.Generic;

/// <summary>
/// The shop's data file.
/// </summary>
public class ShopData
{
	public static List<DiamondShopData> m_DiamondShopList = GlobalConfigData.Read<List<DiamondShopData>>("Data/ShopConfig", "DiamondShop");
}
