/// <summary>
/// 功能开启ID (the function table ids of EmFunctionID)
/// </summary>
public enum EFunctionOpenType
{
    Function_RechargePanel = 7, //充值
}
