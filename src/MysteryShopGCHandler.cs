/// <summary>
/// Routes mystery-shop messages into DynamicDataCenter, each wrapped in a one-element object array
/// under its own EmDataType key. The show message also passes its free refresh count and cooldown
/// to the red-point check.
/// </summary>
public class MysteryShopGCHandler
{
	public static void GC_Show_MysteryShop( GC_Show_MysteryShop_Msg msg )
	{
		DynamicDataCenter.ReceiveData( EmDataType.MYSTERY_SHOP_SHOW, new object[] { msg } );

		RedPointManager.GetInstance().MysteryShopFreeOpen(msg.freeRefreshTimes,msg.freecdTime);
	}

	public static void GC_MysteryShop_List( GC_MysteryShop_List_Msg msg )
	{
		DynamicDataCenter.ReceiveData( EmDataType.MYSTERY_SHOP_LIST, new object[] { msg } );
	}

	public static void GC_Buy_MysteryShop( GC_Buy_MysteryShop_Msg msg )
	{
		DynamicDataCenter.ReceiveData( EmDataType.MYSTERY_SHOP_BUY, new object[] { msg } );
	}
}
