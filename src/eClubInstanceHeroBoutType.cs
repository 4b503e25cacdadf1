/// <summary>
/// 军团副本波次类型
/// </summary>
public enum eClubInstanceHeroBoutType
{
    PVE = 0,
    PVP = 1,
}
