/*
 * Routes arena messages into ArenaDataCenter, and opponent hero data into PvpDataCenter as well.
 * Own-data updates then signal ARENA_DATA through DynamicDataCenter. When a club member's details
 * were selected, opponent formation data also opens a club panel.
 */
using UnityEngine;

public class ArenaGCHandler
{
	public ArenaGCHandler()
	{
	}

    /// <summary>竞技场对战信息</summary>
    public static void GC_Show_Arena(GC_Show_Arena_Msg msg)
    {
        ArenaDataCenter.OnArenaDataReceived(msg);
        // Signals without a payload, so listeners must read the ArenaDataCenter state filled on
        // the line above.
        DynamicDataCenter.ReceiveData(EmDataType.ARENA_DATA);
        RedPointManager.GetInstance().PvpHaveStrongHero();
    }

    /// <summary>请求对手阵型伙伴数据</summary>
    public static void GC_Show_RoleHero(GC_Show_RoleHero_Msg msg)
    {
        PvpDataCenter.ShowRoleHero(msg);
        ArenaDataCenter.OnOthersFormationDataReceived(msg);
        // Opens the member hero panel only in the club state with a member chosen for detail;
        // anywhere else the data is only stored.
        if (Main.curState == GameState.GS_CLUB && ClubDataCenter.curSelectedShowDetailMember != null)
        {
            UIPanelManagerClub.GetInstance().OpenPanel("ClubRoleOwnHeroPanel");
        }
    }

    /// <summary>请求对手阵型伙伴详细属性</summary>
    public static void GC_Select_RoleHero(GC_Select_RoleHero_Msg msg)
    {
        ArenaDataCenter.OnOthersHeroAttributeDataReceived(msg);
    }

    /// <summary>请求对场上阵伙伴</summary>
    public static void GC_Arena_Embattle_Hero(GC_Arena_Embattle_Hero_Msg msg)
    {
        ArenaDataCenter.OnMyFormationDataReceived(msg);
        DynamicDataCenter.ReceiveData(EmDataType.ARENA_DATA);
    }

    /// <summary>pvp排行榜</summary>
    public static void GC_Arena_History(GC_Arena_History_Msg msg)
    {
        ArenaDataCenter.OnRecordBroken(msg);
    }
}
