/// <summary>
/// 账号类型(Main.myIcon)
/// </summary>
public enum EmAccount
{
    WanBa = 1,
}
