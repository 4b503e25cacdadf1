/// <summary>
/// 商城类型
/// </summary>
public enum EMPallamShopType
{
    /// <summary>
    /// Numbering starts at 1, so a zero-initialised field holds no named shop.
    /// </summary>
    PlatformShqangop = 1,
    PeakArenaShop = 2,
    GoldShop = 3,
    SpecialPriceShop = 4,
    ClubShop = 7,
    ClubWarShop = 8,
    LevelShop = 7,
}
