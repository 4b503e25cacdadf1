/// <summary>
/// Buff逻辑ID
/// </summary>
public enum BuffLogicId
{
    Invulnerable = 1, //无敌
}
