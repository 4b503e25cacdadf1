using System;
/// <summary>
/// Shop goods row. itemType and coinType follow the codes listed here, and shopType picks the shop
/// the row belongs to.
/// </summary>
[Serializable]
public class OnSaleShopTemplateVO
{
    /// <summary>
    /// id
    /// </summary>
    public int ID;

    /// <summary>
    /// 物品类型（1道具 2英雄 3装备 4饰品 5特殊道具 6旗帜 7成长资源）
    /// </summary>
    public int itemType;

    /// <summary>
    /// 物品ID
    /// </summary>
    public int itemID;

    /// <summary>
    /// 商品数量
    /// </summary>
    public int theNumber;

    /// <summary>
    /// 货币类型（1金币 2钻石）
    /// </summary>
    public int coinType;

    /// <summary>
    /// 价格
    /// </summary>
    public int price;

    /// <summary>
    /// 库存
    /// </summary>
    public int stock;

    /// <summary>
    /// 权重
    /// </summary>
    public int weight;

    /// <summary>
    /// 商店类型（10商城 16元恢复商城 17秒杀商城 18钻石商城  21爬塔商店 32俱乐部商店）
    /// </summary>
    public int shopType;

    /// <summary>
    /// 俱乐部商店可见等级
    /// </summary>
    public int clubLevel;

    /// <summary>
    /// 每日可购买限制
    /// </summary>
    public int dayshowcount;
}
