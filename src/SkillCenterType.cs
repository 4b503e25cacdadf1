/// <summary>
/// 施法中心
/// </summary>
public enum SkillCenterType
{
    Caster = 1, //全局施法中心
    Area = 2, //特定施法中心
    Target = 3, //主选目标
}
