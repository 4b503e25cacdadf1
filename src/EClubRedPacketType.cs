/// <summary>
/// 军团红包类型
/// </summary>
public enum EClubRedPacketType
{
    /// <summary>
    /// Values start at 1, so zero matches no packet type.
    /// </summary>
    CLUB_GIFT_TYPE_GOLD = 1, //金币
    CLUB_GIFT_TYPE_DIAMOND = 2, //钻石
    CLUB_GIFT_TYPE_ENERGY = 3, //体力
}
