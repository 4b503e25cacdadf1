/// <summary>
/// Handles special-price shop show and buy replies, posting them to DynamicDataCenter and updating
/// the shop red point from the refresh cooldown.
/// </summary>
public class SpecialPriceShopGCHandler
{
	/// <summary>
	/// Shop type values; callers pass them as the first argument of CG_Show_SpecialPriceShop.
	/// </summary>
	public const int NormalSpecialShop = 1;
	public const int ClubSpecialShop = 2;

	public static void GC_Show_SpecialPriceShop( GC_Show_SpecialPriceShop_Msg msg )
	{
		DynamicDataCenter.ReceiveData(EmDataType.PRICE_SHOP_SHOW, new object[] { msg });

		RedPointManager.GetInstance().PriceShopUpdate(msg.reFreshcdTime);
	}

	public static void GC_Buy_SpecialPriceShop( GC_Buy_SpecialPriceShop_Msg msg )
	{
		// When ShowGCMessageError reports an error for feedback, the buy result is not posted and
		// the shop of msg.shopType is requested again instead.
		if( !MUtils.ShowGCMessageError(msg.feedback))
		{
			DynamicDataCenter.ReceiveData(EmDataType.PRICE_SHOP_BUY, new object[] { msg });
		}
		else
		{
			SpecialPriceShopCGMessage.CG_Show_SpecialPriceShop(msg.shopType, true);
		}
	}
}
