/// <summary>
/// 技能开启
/// </summary>
public enum EmSKILL_ENBALE
{
    SKILL_ENABLE_1 = 1,
}
