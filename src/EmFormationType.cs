/// <summary>
/// 阵容类型
/// </summary>
public enum EmFormationType
{
    Club = 1, //军团
}
