using System;
/// <summary>
/// One daily dungeon row; the string fields hold packed values, such as battleAwards packing type,
/// ID and count together, so parsers must split them.
/// </summary>
[System.Serializable]
public class DailyInstanceTemplateVO
{
    /// <summary>
    /// 副本ID
    /// </summary>
    public int ID;

    /// <summary>
    /// 副本名
    /// </summary>
    public string instanceNameID1;

    /// <summary>
    /// 副本提示
    /// </summary>
    public string instanceNameID2;

    /// <summary>
    /// 副本类型
    /// </summary>
    public int instanceType;

    /// <summary>
    /// 副本图
    /// </summary>
    public int icon;

    /// <summary>
    /// 靠近副本图
    /// </summary>
    public int icon2;

    /// <summary>
    /// 开启等级
    /// </summary>
    public int openLv;

    /// <summary>
    /// 显示等级
    /// </summary>
    public int showLv;

    /// <summary>
    /// 战斗ID
    /// </summary>
    public int battleID;

    /// <summary>
    /// 奖励类型
    /// </summary>
    public int rewardType;

    /// <summary>
    /// 奖励掉落类型(ID)
    /// </summary>
    public string bonusType;

    /// <summary>
    /// 战斗模式(显示类型+lv)
    /// </summary>
    public string battleMode;

    /// <summary>
    /// 通关奖励(类型+ID+数量)
    /// </summary>
    public string battleAwards;

    /// <summary>
    /// 目标描述
    /// </summary>
    public string targetDes;

    /// <summary>
    /// 开启周期
    /// </summary>
    public string openWeek;

    /// <summary>
    /// 开启时间
    /// </summary>
    public string openNameID;

}
