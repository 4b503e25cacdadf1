/// <summary>
/// 功能开启ID (the function table ids of EmFunctionID)
/// </summary>
public enum FunctionOpenID
{
    EQUIP_ENHANCE = 11, //装备强化
    EQUIP_SUCCINCT = 35, //装备精炼
}
