/// <summary>
/// 图标类型 (item types of EItemType)
/// </summary>
public enum IconType
{
    artifactIcon = 26, //法宝
}
