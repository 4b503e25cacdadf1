/// <summary>
/// PVP攻击类型: bits of a round's attack type
/// </summary>
public enum AttackTypePVP
{
    Skill = 1,
    SkillGushang = 2,
    SkillJuexing = 4,
    Crit = 8,
    Parry = 16,
}
