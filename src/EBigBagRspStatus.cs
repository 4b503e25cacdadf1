/// <summary>
/// 抢夺背包满时的返回状态
/// </summary>
public enum EBigBagRspStatus
{
    FullMoneyConvertedToChip = 1,
    FullChipConvertedToMoney = 2,
}
