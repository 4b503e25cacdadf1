/// <summary>
/// 招募列表的下标
/// </summary>
public enum EmRecruit
{
    Int = 0, //免费招募
}
