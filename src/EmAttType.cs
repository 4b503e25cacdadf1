/// <summary>
/// Attribute codes in two contiguous blocks, 1–12 and 101–112. Only the second block carries
/// per-value comments, under its extra_att heading, and the numbers between the blocks are unused.
/// </summary>
public enum EmAttType
{
    EquipRefineType1 = 1,
    EquipRefineType2 = 2,
    EquipRefineType3 = 3,
    EquipRefineType4 = 4,
    EquipRefineType5 = 5,
    EquipRefineType6 = 6,
    EquipRefineType7 = 7,
    EquipRefineType8 = 8,
    EquipRefineType9 = 9,
    EquipRefineType10 = 10,
    EquipRefineType11 = 11,
    EquipRefineType12 = 12,
	//武将属性 extra_att
    EquipRefineType101 = 101,//加血上
    EquipRefineType102 = 102,//加攻击
    EquipRefineType103 = 103,//加防御
    EquipRefineType104 = 104,//加物免
    EquipRefineType105 = 105,//加法防
    EquipRefineType106 = 106,//加法免
    EquipRefineType107 = 107,//加命中
    EquipRefineType108 = 108,//加闪避
    EquipRefineType109 = 109,//加暴击
    EquipRefineType110 = 110,//加抗暴
    EquipRefineType111 = 111,//加暴伤
    EquipRefineType112 = 112 //暴击伤害抵抗
}
