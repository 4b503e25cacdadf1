/// <summary>
/// 材料类型 (item types of EItemType)
/// </summary>
public enum EmStuffType
{
    Fragment = 10, //英雄碎片
}
