/// <summary>
/// 饰品部位
/// </summary>
public enum EM_EquipPart
{
    badge = 7, //精炼石屏(经验饰品)
}
