/// <summary>
/// 功能开启ID (the function table ids of EmFunctionID)
/// </summary>
public enum eOpenFunctionID
{
    Equip_One_Key_Strengthen = 37, //一键强化
    Equip_Beyond = 35, //装备精炼
}
