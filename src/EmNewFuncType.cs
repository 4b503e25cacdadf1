/// <summary>
/// 功能开启ID (the function table ids of EmFunctionID)
/// </summary>
public enum EmNewFuncType
{
    Charge = 7, //充值
}
