using System.Collections.Generic;

/// <summary>
/// 巅峰竞技(跨服比赛)数据中心. ContestGCHandler stores each reply here and the Competition* panels
/// read it; every receiver notifies its EmDataType after storing.
/// Stage 1 is the audition (海选, rounds 1-8), stage 2 the knockout of the top eight (rounds 1-3).
/// </summary>
public class CompetitionDataCenter
{
    //-----------------------------------------------------------
    // State
    //-----------------------------------------------------------

    /// <summary>
    /// 比赛状态, NONE until the server's status arrives
    /// </summary>
    public static EmCompetitionStatus Status = EmCompetitionStatus.NONE;

    /// <summary>
    /// 当前轮数
    /// </summary>
    public static int RoundNum;

    /// <summary>
    /// 昨日前三
    /// </summary>
    public static List<ContestRoleInfo> Top3Yesterday = new List<ContestRoleInfo>();

    /// <summary>
    /// 是否已报名
    /// </summary>
    public static bool HasSignUp;

    /// <summary>
    /// 是否满足参赛条件
    /// </summary>
    public static bool isMeetCondition;

    /// <summary>
    /// Set when the entrance asked for the panel before any data was here; the status reply opens it.
    /// </summary>
    public static bool isOpenningPanel;

    /// <summary>
    /// Set before a battle record is played, so the result panel returns to the competition panel.
    /// </summary>
    public static bool isInPvpRecordShow;

    /// <summary>
    /// 回顾页显示八强(否则显示我的昨日比赛)
    /// </summary>
    public static bool reviewpageIsShowTop8 = true;

    /// <summary>
    /// The tab to return to after a battle record.
    /// </summary>
    public static int reviewbackTab;

    /// <summary>
    /// 主界面信息
    /// </summary>
    public static GC_Get_MainContestInfo_Msg mainMsg;

    /// <summary>
    /// 当前状态(stage, round, countdown)
    /// </summary>
    public static GC_Get_ContestStatus_Msg contestStatus;

    /// <summary>
    /// 我今天的比赛
    /// </summary>
    public static GC_Get_SelfScheduleInfo_Msg myCurBattleInfo;

    /// <summary>
    /// 我昨天的比赛, null until it arrives
    /// </summary>
    public static GC_Get_SelfContest_Msg myhistroyEliminateInfo;

    /// <summary>
    /// 今日八强对战
    /// </summary>
    public static List<ContestBattleInfo> CurKnockoutResoult = new List<ContestBattleInfo>();

    /// <summary>
    /// 昨日八强对战
    /// </summary>
    public static List<ContestBattleInfo> HistoryKnockoutResoult = new List<ContestBattleInfo>();

    /// <summary>
    /// 海选战报
    /// </summary>
    private static List<AuditionBattleInfo> auditionInfoList = new List<AuditionBattleInfo>();

    /// <summary>
    /// 押注的角色 (0: none yet) and the bet type (1 common, 2 advanced)
    /// </summary>
    public static long BettingRoleUID;
    public static int BettingType;

    /// <summary>
    /// 可押注的报名角色
    /// </summary>
    public static List<ContestRoleInfo> BetRoleInfoList = new List<ContestRoleInfo>();

    /// <summary>
    /// 上次押注是否成功
    /// </summary>
    public static bool BetRoleSuccess;

    /// <summary>
    /// Local time (ms) the status reply arrived; the countdown is counted from it.
    /// </summary>
    private static long statusReceiveTime;

    /// <summary>
    /// Podium model shown for a role without heroes.
    /// </summary>
    private const int DEFAULT_MODEL_HERO_ID = 252102;

    //-----------------------------------------------------------
    // Receivers
    //-----------------------------------------------------------

    public static void SetMainCompetitionInfo(GC_Get_MainContestInfo_Msg msg)
    {
        mainMsg = msg;
        HasSignUp = msg.hadsignup == 1;
        BettingRoleUID = msg.BettingUid;
        BettingType = msg.bettype;
        DynamicDataCenter.ReceiveData(EmDataType.Competition_SignState);
        CheckOpenPanel();
    }

    public static void SetTop3RoleInfo(GC_Get_HistroyHigh_Msg msg)
    {
        Top3Yesterday = msg.roleInfo;
        DynamicDataCenter.ReceiveData(EmDataType.Competition_YesterdayTop3);
    }

    public static void ReceiveKnockoutResoult(GC_Get_Eliminate_Msg msg)
    {
        CurKnockoutResoult = msg.histroyEliminateInfoList;
        DynamicDataCenter.ReceiveData(EmDataType.Competition_TodayKnockout);
    }

    public static void SetHistroyEliminateInfoList(GC_Get_LastContest_Msg msg)
    {
        HistoryKnockoutResoult = msg.histroyEliminateInfoList;
        DynamicDataCenter.ReceiveData(EmDataType.Competition_HistoryKnockout);
    }

    public static void SetAudition(GC_Get_Audition_Msg msg)
    {
        auditionInfoList = msg.contestAuditionBattleInfoList;
        DynamicDataCenter.ReceiveData(EmDataType.Competition_AuditionInfo);
    }

    /// <summary>
    /// A sign-up reply with feedback 1000 (success) means the player is in.
    /// </summary>
    public static void ReceiveSignUpState(GC_ContestSignup_Msg msg)
    {
        if (msg.feedback == 1000)
        {
            HasSignUp = true;
        }
        DynamicDataCenter.ReceiveData(EmDataType.Competition_SignState);
    }

    /// <summary>
    /// A bet reply carries only its result; on success the main info is asked again, since it holds
    /// the bet (role and type), and it is answered before the list the bet panel asks next.
    /// </summary>
    public static void ReceiveBettingState(GC_Contest_Betting_Msg msg)
    {
        BetRoleSuccess = msg.feedback == 1000;
        if (BetRoleSuccess)
        {
            ContestCGMessage.CG_Get_MainContestInfo();
        }
        DynamicDataCenter.ReceiveData(EmDataType.Competition_BetStatus);
    }

    public static void ReceiveBettingList(GC_Get_SignupRoleList_Msg msg)
    {
        BetRoleInfoList = msg.SignupRoleInfo;
        DynamicDataCenter.ReceiveData(EmDataType.Competition_BetRoleInfo);
    }

    public static void SetMyBattleInfoToday(GC_Get_SelfScheduleInfo_Msg msg)
    {
        myCurBattleInfo = msg;
        DynamicDataCenter.ReceiveData(EmDataType.Competition_MyBattleData);
    }

    /// <summary>
    /// The lineup reply carries only its result; the new lineup shows in the next schedule.
    /// </summary>
    public static void ReceiveMyHeroList(GC_Update_SelfHeroList_Msg msg)
    {
        if (msg.feedback == 1000)
        {
            ContestCGMessage.CG_Get_SelfScheduleInfo(false);
        }
    }

    public static void SetMyYestordayData(GC_Get_SelfContest_Msg msg)
    {
        myhistroyEliminateInfo = msg;
        DynamicDataCenter.ReceiveData(EmDataType.Competition_MyHistory);
    }

    public static void ReceiveStatusData(GC_Get_ContestStatus_Msg msg)
    {
        contestStatus = msg;
        statusReceiveTime = MUtils.GetUtcDateTimeJAVALong();
        bool roundChanged = RoundNum != msg.round;
        Status = (EmCompetitionStatus)msg.status;
        RoundNum = msg.round;
        DynamicDataCenter.ReceiveData(EmDataType.Competition_Status);
        if (roundChanged)
        {
            DynamicDataCenter.ReceiveData(EmDataType.Competition_Round);
        }
        CheckOpenPanel();
    }

    /// <summary>
    /// Opens the panel the entrance asked for once both the main info and the status are here, on
    /// the tab the entrance would have chosen.
    /// </summary>
    private static void CheckOpenPanel()
    {
        if (!isOpenningPanel || !HasDataInfo())
            return;

        isOpenningPanel = false;
        int tabIndex = 0;
        if (HasSignUp
            && Status != EmCompetitionStatus.CONTEST_STATUS_INIT
            && Status != EmCompetitionStatus.CONTEST_STATUS_BEGIN_SETTLEMENT)
        {
            tabIndex = 1;
        }
        UIPanelManagerMainCity.GetInstance().OpenPanel("CompetitionPanel", tabIndex);
    }

    //-----------------------------------------------------------
    // Queries
    //-----------------------------------------------------------

    public static bool HasDataInfo()
    {
        return mainMsg != null && contestStatus != null;
    }

    /// <summary>
    /// Milliseconds left in the current status: the server's countdown less the time since it came.
    /// </summary>
    public static long GetCountDownTime()
    {
        if (contestStatus == null)
            return 0;
        long left = contestStatus.countdown - (MUtils.GetUtcDateTimeJAVALong() - statusReceiveTime);
        return left > 0 ? left : 0;
    }

    /// <summary>
    /// 1 while the audition is being fought, 2 while the knockout is, 0 otherwise.
    /// </summary>
    public static int GetFightstate()
    {
        switch (Status)
        {
            case EmCompetitionStatus.CONTEST_STATUS_START_MATCHING:
            case EmCompetitionStatus.CONTEST_STATUS_END_MATCHING:
            case EmCompetitionStatus.CONTEST_STATUS_AUDITION_ADJUSTMENT:
            case EmCompetitionStatus.CONTEST_STATUS_AUDITION_START_BATTLE:
            case EmCompetitionStatus.CONTEST_STATUS_AUDITION_END_BATTLE:
                return 1;
            case EmCompetitionStatus.CONTEST_STATUS_ELIMINATE_ADJUSTMENT:
            case EmCompetitionStatus.CONTEST_STATUS_ELIMINATE_START_BATTLE:
            case EmCompetitionStatus.CONTEST_STATUS_ELIMINATE_END_BATTLE:
                return 2;
            default:
                return 0;
        }
    }

    /// <summary>
    /// "Audition round X", or the knockout's quarter-final, semi-final or final.
    /// </summary>
    public static string GetFightStateDes(int stage, int round)
    {
        if (stage == 1)
        {
            return string.Format(StormLocalization.Get("Competition_AuditionRoundX"), round);
        }
        if (stage == 2)
        {
            if (round == 1)
                return StormLocalization.Get("Competition_knockoutBattle_four");
            if (round == 2)
                return StormLocalization.Get("Competition_knockoutBattle_half");
            return StormLocalization.Get("Competition_knockoutBattle_finals");
        }
        return string.Empty;
    }

    public static string GetCurFightstateDes()
    {
        if (contestStatus == null)
            return string.Empty;
        return GetFightStateDes(contestStatus.stage, RoundNum);
    }

    /// <summary>
    /// One line per audition report: the report type is a message template whose text takes the
    /// report's parameters.
    /// </summary>
    public static List<string> GetCurAuditionResultInStringText()
    {
        List<string> result = new List<string>();
        if (auditionInfoList == null)
            return result;
        foreach (AuditionBattleInfo info in auditionInfoList)
        {
            messageTemplateVO vo = messageTemplateVODataCenter.GetTemplateVO(info.type, false);
            if (vo == null)
                continue;
            result.Add(string.Format(StormLocalization.Get(vo.messageTriggerID), info.param1, info.param2, info.param3, info.param4, info.param5));
        }
        return result;
    }

    /// <summary>
    /// The role's strongest hero, null when it has none.
    /// </summary>
    public static ArenaHeroInfo GetContestArenaHeroInfo(ContestRoleInfo info)
    {
        ArenaHeroInfo best = null;
        if (info == null || info.heroInfoList == null)
            return null;
        foreach (ArenaHeroInfo hero in info.heroInfoList)
        {
            if (best == null || hero.fightPower > best.fightPower)
                best = hero;
        }
        return best;
    }

    /// <summary>
    /// The hero id shown for the role on the podium: its strongest hero.
    /// </summary>
    public static int GetContestRoleInfoModelID(ContestRoleInfo info)
    {
        ArenaHeroInfo best = GetContestArenaHeroInfo(info);
        return best != null ? best.heroId : DEFAULT_MODEL_HERO_ID;
    }

    /// <summary>
    /// My contest lineup: the heroes of my latest battle; before any battle, my arena lineup.
    /// </summary>
    public static List<ArenaEmbattleInfo> GetMyCurArenaHeroOn()
    {
        ContestRoleInfo me = null;
        int latest = -1;
        long myKey = RoleDataCenter.roleInfoData.roleInfoBean.roleKey;
        if (myCurBattleInfo != null)
        {
            foreach (ContestBattleInfo battle in myCurBattleInfo.battleInfoList)
            {
                int order = battle.stage * 100 + battle.round;
                if (order <= latest)
                    continue;
                foreach (ContestRoleInfo role in battle.contestRoleList)
                {
                    if (role.roleKey == myKey)
                    {
                        me = role;
                        latest = order;
                    }
                }
            }
        }

        if (me == null)
        {
            List<ArenaEmbattleInfo> arena = ArenaDataCenter.GetMyFormation();
            return arena != null ? arena : new List<ArenaEmbattleInfo>();
        }

        List<ArenaEmbattleInfo> list = new List<ArenaEmbattleInfo>();
        for (int i = 0; i < me.heroInfoList.Count; i++)
        {
            ArenaEmbattleInfo info = new ArenaEmbattleInfo();
            info.heroKey = me.heroInfoList[i].key;
            info.index = i + 1;
            list.Add(info);
        }
        return list;
    }

    /// <summary>
    /// The heroes I can put in the contest lineup: all my heroes.
    /// </summary>
    public static List<HeroData> GetMyCurHeroDara()
    {
        return HeroDataCenter.GetHeroData();
    }

    public static HeroData GetOneHeroData(long heroKey)
    {
        return HeroDataCenter.GetHeroDataByHeroKey(heroKey);
    }

    /// <summary>
    /// Clears what the server sent, so the panel asks again when it reopens. With all (on logout)
    /// the flags that outlive the panel are cleared too.
    /// </summary>
    public static void RemoveAllData(bool all = false)
    {
        Status = EmCompetitionStatus.NONE;
        RoundNum = 0;
        Top3Yesterday = new List<ContestRoleInfo>();
        HasSignUp = false;
        mainMsg = null;
        contestStatus = null;
        myCurBattleInfo = null;
        myhistroyEliminateInfo = null;
        CurKnockoutResoult = new List<ContestBattleInfo>();
        HistoryKnockoutResoult = new List<ContestBattleInfo>();
        auditionInfoList = new List<AuditionBattleInfo>();
        BettingRoleUID = 0;
        BettingType = 0;
        BetRoleInfoList = new List<ContestRoleInfo>();
        BetRoleSuccess = false;
        // The pages call these back at once when they open; without their data they wait for it.
        DynamicDataCenter.RemoveData(EmDataType.Competition_MyBattleData);
        DynamicDataCenter.RemoveData(EmDataType.Competition_MyHistory);

        if (all)
        {
            isMeetCondition = false;
            isOpenningPanel = false;
            isInPvpRecordShow = false;
            reviewpageIsShowTop8 = true;
            reviewbackTab = 0;
        }
    }
}
