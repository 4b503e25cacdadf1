/// <summary>
/// Passes mall list and purchase replies whole to ShopDataCenter; the handler itself keeps no
/// state.
/// </summary>
public class MallGCHandler
{
    /// <summary>
    /// 商城列表
    /// </summary>
    public static void GC_Show_Mall_List(GC_Show_Mall_List_Msg msg)
    {
        ShopDataCenter.ShowMallList(msg);
    }

    /// <summary>
    /// 购买商城物品
    /// </summary>
    public static void GC_Buy_Mall(GC_Buy_Mall_Msg msg)
    {
        ShopDataCenter.BuyMall(msg);
    }
}
