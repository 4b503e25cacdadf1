/// <summary>
/// 门派首领战GC回调
/// </summary>
public class ClubBattleGCHandler
{
    /// <summary>
    /// 进入门派首领战
    /// </summary>
    public static void GC_Club_Enter_Battle(GC_Club_Enter_Battle_Msg msg)
    {
        // Like every handler in this class, the message goes straight to the static
        // ClubBattleDataCenter. That data is wiped by ClubBattleDataCenter.RemoveAllData when
        // ClubGCHandler handles quitting or dissolving the club.
        ClubBattleDataCenter.ReceiveEnterBattle(msg);
    }

    /// <summary>
    /// 门派首领战Pvp返回结果
    /// </summary>
    public static void GC_Club_Pvp_Rank(GC_Club_Pvp_Rank_Msg msg)
    {
        ClubBattleDataCenter.ReceivePvpRank(msg);
    }

    /// <summary>
    /// 门派首领战购买信息
    /// </summary>
    public static void GC_Club_BuyChallenge_Info(GC_Club_BuyChallenge_Info_Msg msg)
    {
        ClubBattleDataCenter.ReceiveBuyChallenge(msg);
    }

    /// <summary>
    /// 门派关卡的信息
    /// </summary>
    public static void GC_Club_Level_Info(GC_Club_Level_Info_Msg msg)
    {
        ClubBattleDataCenter.ReceiveLevelInfo(msg);
    }

    /// <summary>
    /// 门派首领战我的鼓舞数据
    /// </summary>
    public static void GC_Club_Battle_Inspire(GC_Club_Battle_Inspire_Msg msg)
    {
        // My own inspire data goes to ReceiveBattleMyInspire, while the list handler below calls
        // ReceiveBattleInspire, so the two arrive through separate entry points.
        ClubBattleDataCenter.ReceiveBattleMyInspire(msg);
    }

    /// <summary>
    /// 门派首领战鼓舞数据
    /// </summary>
    public static void GC_Club_Battle_InspireList(GC_Club_Battle_InspireList_Msg msg)
    {
        ClubBattleDataCenter.ReceiveBattleInspire(msg);
    }

    /// <summary>
    /// 门派英雄资料列表
    /// </summary>
    public static void GC_Club_HeroHelpList_Show(GC_Club_HeroHelpList_Show_Msg msg)
    {
        // The full hero list message goes to ReceiveAllHeroInfo, while the single-hero, update and
        // delete handlers below pass narrower data.
        ClubBattleDataCenter.ReceiveAllHeroInfo(msg);
    }

    /// <summary>
    /// 门派捐献英雄资料
    /// </summary>
    public static void GC_Club_Help_Hero(GC_Club_Help_Hero_Msg msg)
    {
        // Only the clubHeroHelpInfo field is passed, not the message, so ReceiveMyHeroInfo never
        // sees the message's other fields.
        ClubBattleDataCenter.ReceiveMyHeroInfo(msg.clubHeroHelpInfo);
    }

    /// <summary>
    /// 门派英雄捐献信息更新
    /// </summary>
    public static void GC_Club_Help_Hero_Update(GC_Club_Help_Hero_Update_Msg msg)
    {
        ClubBattleDataCenter.ReceiveHeroUpdate(msg);
    }

    /// <summary>
    /// 门派英雄捐献信息删除
    /// </summary>
    public static void GC_Club_Help_Hero_Delete(GC_Club_Help_Hero_Delete_Msg msg)
    {
        // Deletion is keyed by rolekey alone, and the data center receives just that key.
        ClubBattleDataCenter.ReceiveHeroDelete(msg.rolekey);
    }

    /// <summary>
    /// 门派首领战状态
    /// </summary>
    public static void GC_Club_Battle_Status(GC_Club_Battle_Status_Msg msg)
    {
        // Only the status value is forwarded, and the rest of the message is not read here.
        ClubBattleDataCenter.ReceiveBattleStatus(msg.status);
    }

    /// <summary>
    /// 门派首领战排行榜
    /// </summary>
    public static void GC_Club_Battle_Rank(GC_Club_Battle_Rank_Msg msg)
    {
        ClubBattleDataCenter.ReceiveBattleRank(msg);
    }

    /// <summary>
    /// 门派首领战进入数据
    /// </summary>
    public static void GC_Club_Battle_HeroIn(GC_Club_Battle_HeroIn_Msg msg)
    {
        ClubBattleDataCenter.ReceiveBattleHeroIn(msg);
    }

    /// <summary>
    /// 门派首领战挑战数据
    /// </summary>
    public static void GC_Club_Battle_Challenge(GC_Club_Battle_Challenge_Msg msg)
    {
        ClubBattleDataCenter.ReceiveBattleChallenge(msg);
    }

    /// <summary>
    /// 门派首领战第一次击杀记录
    /// </summary>
    public static void GC_Club_Battle_FirstKill(GC_Club_Battle_FirstKill_Msg msg)
    {
        ClubBattleDataCenter.ReceiveFirstKill(msg);
    }
}
