/// <summary>
/// 商店类型
/// </summary>
public enum ShopType
{
    Club_Gold = 1,
    Club_Netheriron = 2,
    PVP = 3,
    Black_Mail = 4,
}
