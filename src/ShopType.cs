/// <summary>
/// 商店类型: a PvPshop row's shopType, as ShopDataCenter numbers the shops (the ranked arena
/// shop 2, the club shops 7 and 8).
/// </summary>
public enum ShopType
{
    Club_Gold = 7,
    Club_Netheriron = 8,
    PVP = 2,
    Black_Mail = 4,
}
