/// <summary>
/// GM功能开关ID
/// </summary>
public enum GmCmdOpenId
{
    DOWN_JUHE_ON = 1,
}
