/// <summary>
/// 物品系统类型 (item types of EItemType)
/// </summary>
public enum ItemSysType
{
    EQUIP_SYS_ID = 9, //装备
    ORNAMENT_SYS_ID = 14, //饰品
}
