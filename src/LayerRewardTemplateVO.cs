/// <summary>
/// 无尽层通关奖励
/// </summary>
using System;
/// <summary>
/// Endless-mode reward for reaching accumulated layers, as three type, ID and count triples.
/// </summary>
[Serializable]
public class LayerRewardTemplateVO
{
    /// <summary>
    /// ID
    /// </summary>
    public int ID;

    /// <summary>
    /// 每累积层数奖励
    /// </summary>
    public int reachLayer;

    /// <summary>
    /// 道具类型1
    /// </summary>
    public int itemType1;

    /// <summary>
    /// 道具ID1
    /// </summary>
    public int itemID1;

    /// <summary>
    /// 道具数量1
    /// </summary>
    public int itemNum1;

    /// <summary>
    /// 道具类型2
    /// </summary>
    public int itemType2;

    /// <summary>
    /// 道具ID2
    /// </summary>
    public int itemID2;

    /// <summary>
    /// 道具数量2
    /// </summary>
    public int itemNum2;

    /// <summary>
    /// 道具类型3
    /// </summary>
    public int itemType3;

    /// <summary>
    /// 道具ID3
    /// </summary>
    public int itemID3;

    /// <summary>
    /// 道具数量3
    /// </summary>
    public int itemNum3;
}
