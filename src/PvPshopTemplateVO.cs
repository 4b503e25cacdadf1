using System;
/// <summary>
/// PvP shop row. When isIncreasing is set the price rises by increasingPrice according to
/// increasingParameter; v1 to v15 are per-VIP values.
/// </summary>
[Serializable]
public class PvPshopTemplateVO
{
	public int ID;
	/// <summary>
	/// 商店类型
	/// </summary>
	public int shopType;
	
	
	
	/// <summary>
	/// 物品类型
	/// </summary>
	public int itmeType;
	
	
	
	/// <summary>
	/// 物品ID
	/// </summary>
	public int itmeID;
	
	
	
	/// <summary>
	/// 商品数量
	/// </summary>
	public int theNumber;
	
	
	
	/// <summary>
	/// 货币类型
	/// </summary>
	public int coinType;
	
	
	
	/// <summary>
	/// 价格
	/// </summary>
	public int price;
	
	
	
	/// <summary>
	/// 价格是否递增
	/// </summary>
	public int isIncreasing;
	
	
	
	/// <summary>
	/// 递增参数
	/// </summary>
	public int increasingParameter;
	
	
	
	/// <summary>
	/// 递增价格
	/// </summary>
	public int increasingPrice;
	
	
	
	/// <summary>
	/// 折扣
	/// </summary>
	public int discount;
	
	
	
	/// <summary>
	/// 是否热卖
	/// </summary>
	public int isHot;
	
	
	
	/// <summary>
	/// 是否为买即用物品标识
	/// </summary>
	public int isFast;
	
	
	
	/// <summary>
	/// 购买方式
	/// </summary>
	public int shopModel;
	
	
	
	/// <summary>
	/// 需求天梯排名
	/// </summary>
	public int ranking;
	
	
	
	/// <summary>
	/// 推荐排序
	/// </summary>
	public int sort;
	
	
	
	/// <summary>
	/// 需求VIP等级
	/// </summary>
	public int vip;
	
	
	
	/// <summary>
	/// 限购数量
	/// </summary>
	public int purchaseQuantity;
	
	
	
	/// <summary>
	/// v1
	/// </summary>
	public int v1;
	
	
	
	/// <summary>
	/// v2
	/// </summary>
	public int v2;
	
	
	
	/// <summary>
	/// v3
	/// </summary>
	public int v3;
	
	
	
	/// <summary>
	/// v4
	/// </summary>
	public int v4;
	
	
	
	/// <summary>
	/// v5
	/// </summary>
	public int v5;
	
	
	
	/// <summary>
	/// v6
	/// </summary>
	public int v6;
	
	
	
	/// <summary>
	/// v7
	/// </summary>
	public int v7;
	
	
	
	/// <summary>
	/// v8
	/// </summary>
	public int v8;
	
	
	
	/// <summary>
	/// v9
	/// </summary>
	public int v9;
	
	
	
	/// <summary>
	/// v10
	/// </summary>
	public int v10;
	
	
	
	/// <summary>
	/// v11
	/// </summary>
	public int v11;
	
	
	
	/// <summary>
	/// v12
	/// </summary>
	public int v12;
	
	
	
	/// <summary>
	/// v13
	/// </summary>
	public int v13;
	
	
	
	/// <summary>
	/// v14
	/// </summary>
	public int v14;
	
	
	
	/// <summary>
	/// v15
	/// </summary>
	public int v15;
	/// <summary>
	/// Growth fund goods use buyDescribe as their purchase condition text.
	/// </summary>
	public int isGrowth; //是否为成长基金物品
	public string buyDescribe; //购买条件描述文本
}
