using System;

/// <summary>
/// Lottery wheel row. tenTimes uses 1 for allowed and 2 for not allowed; freeType uses 1 for count
/// and 2 for time, which picks whether freeNum or freeCD applies.
/// </summary>
[Serializable]
public class LotteryTemplateVO
{
    /// <summary>
    /// id
    /// </summary>
    public int ID;

    /// <summary>
    /// 类名
    /// </summary>
    public int treasureType;

    /// <summary>
    /// 图片
    /// </summary>
    public int picture;

    /// <summary>
    /// 抽奖券类型
    /// </summary>
    public int itemType;

    /// <summary>
    /// 抽奖券ID
    /// </summary>
    public int itemID;

    /// <summary>
    /// 抽奖券数量
    /// </summary>
    public int itemNum;

    /// <summary>
    /// 十连 抽奖券花费数量
    /// </summary>
    public int itemTenNum;

    /// <summary>
    /// 真实高级转盘类型
    /// </summary>
    public int rewardType;

    /// <summary>
    /// 真实高级转盘ID
    /// </summary>
    public int rewardID;

    /// <summary>
    /// 真实高级转盘数量
    /// </summary>
    public int rewardNum;

    /// <summary>
    /// 随机库
    /// </summary>
    public int library;

    /// <summary>
    /// 是否可十连抽  1可以 2不可以
    /// </summary>
    public int tenTimes;

    /// <summary>
    /// 免费类型  1次数 2时间
    /// </summary>
    public int freeType;
	
	/// <summary>
	/// 免费次数
	/// </summary>
	public int freeNum;
	
	/// <summary>
	/// 免费刷新的时间
	/// </summary>
	public int freeCD;

 
    /// <summary>
    /// 持续刷新的时间
    /// </summary>
    public int countDown;
	
	/// <summary>
	/// 转盘名字
	/// </summary>
	public string treasureName;

    /// <summary>
    /// 玩家每天只能打十连次数
    /// </summary>
    public int tenNum;

    /// <summary>
    /// 玩家每天只能打单次次数
    /// </summary>
    public int oneNum;
    /// <summary>
    /// Flag marking a diamond draw.
    /// </summary>
    public int isDiamond; //是否是钻石抽
}
