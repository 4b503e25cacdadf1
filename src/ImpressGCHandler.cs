/// <summary>
/// 门派印象（即个人印象）
/// </summary>
public class ImpressGCHandler
{
    /// <summary>
    /// 请求印象雕像信息
    /// </summary>
    public static void GC_Show_Worship(GC_Show_Worship_Msg msg)
    {
        // Impression replies go straight to static methods on ImpressPanel.
        ImpressPanel.ReceiveImpressInfoFromServer(msg);
    }

    /// <summary>
    /// 上香或者下跪
    /// </summary>
    public static void GC_Worship(GC_Worship_Msg msg)
    {
        ImpressPanel.ReceiveImpressResultFromServer(msg);
    }

    /// <summary>
    /// 门派印象-投票 -- 英雄信息
    /// </summary>
    public static void GC_Show_Ballot(GC_Show_Ballot_Msg msg)
    {
        ImpressPanel.ReceiveShowBallotFromServer(msg);
    }

    /// <summary>
    /// 门派印象-投票 -- 投票返回
    /// </summary>
    public static void GC_Ballot(GC_Ballot_Msg msg)
    {
        ImpressPanel.ReceiveBallotResultFromServer(msg);
    }

    /// <summary>
    /// 获取前三门派德行英雄信息
    /// </summary>
    public static void GC_Show_Ranks(GC_Show_Ranks_Msg msg)
    {
        ImpressPanel.ReceiveShowRanksFromServer(msg);
    }
}
