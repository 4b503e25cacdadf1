/// <summary>
/// 任务条件
/// </summary>
public enum TaskConditions
{
    FULL_NORMAL_BATTLE_COPY = 1,
    FIRST_NORMAL_BATTLE_COPY = 2,
}
