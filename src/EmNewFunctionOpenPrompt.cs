/// <summary>
/// 新功能开启是否提示
/// </summary>
public enum EmNewFunctionOpenPrompt
{
    No = 0,
    Yes = 1,
}
