/// <summary>
/// 功能开启ID (the function table ids of EmFunctionID)
/// </summary>
public enum EmOpenFunctionType
{
    SPEICIAL_DUPLICATE = 42, //精英副本
}
