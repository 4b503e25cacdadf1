/// <summary>
/// 常量表的行ID
/// </summary>
public enum EmTemplateVOType
{
    CONSTANT_TEMPLATEVO = 1,
}
