/// <summary>
/// 竞技挑战奖励
/// </summary>
using System;
/// <summary>
/// The comType value sets whether comFrequency counts per day or per week, and comResult picks win
/// or loss rewards.
/// </summary>
[System.Serializable]
public class CompetitionRewardTemplateVO
{
    /// <summary>
    /// ID
    /// </summary>
    public int comRewardID;

    /// <summary>
    /// 类型（1每日可获取条数 2每周可获取条数）
    /// </summary>
    public int comType;

    /// <summary>
    /// 获取次数
    /// </summary>
    public int comFrequency;

    /// <summary>
    /// 赛果（1胜利 2失败）
    /// </summary>
    public int comResult;

    /// <summary>
    /// 道具类型
    /// </summary>
    public int rewardType;

    /// <summary>
    /// 道具ID
    /// </summary>
    public int rewardID;

    /// <summary>
    /// 奖励道具数量
    /// </summary>
    public int rewardNum;
    
}
