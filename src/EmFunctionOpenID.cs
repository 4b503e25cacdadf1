/// <summary>
/// 功能开启ID (RoleDataCenter.IsFunctionOpened)
/// </summary>
public static class EmFunctionOpenID
{
    public const int SpecialPriceShop = 28; //特价商店, in the store
}
