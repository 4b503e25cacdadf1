/*
 * Caches club data from the server in static fields and passes it to listeners. Club-list pages,
 * the member list and the applicant list use this class's own delegates. Everything else goes
 * through DynamicDataCenter.ReceiveData, keyed by EmDataType. Each Request method pairs with a
 * setter: the Request method either sends a CG message or, while the cached copy is still fresh,
 * fires the callback at once. The setter stores the reply, moves the refresh deadline five seconds
 * ahead and fires the same callback. RemoveAllData returns the cached state to empty and the
 * deadlines to zero.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class ClubDataCenter : MonoBehaviour {
	
	public const int ALLOW_ANYONE_ENTER = 1; 
	public const int NEED_APPLY = 2; 
	public const int FORBIDDEN_ANYONE_ENTER = 3; 
	/// <summary>
	/// Page size of the club list, and the unit for turning a page number into an index in
	/// showClubInfoLst.
	/// </summary>
	public const short ITEM_COUNT_IN_ONE_PAGE = 10;	
	/// <summary>
	/// Seconds a received list stays fresh before a Request call goes to the server again.
	/// </summary>
	public const float PAGE_REFRESH_SECOND = 5f;
	
	//工会职称模板中的title
	public const short JOB_ZHANGMEN 	= 1; 				//掌门
	public const short JOB_FUZHANGLAO 	= 2; 				//副长老
	public const short JOB_ZHANGLAO 	= 3; 				//长老
	public const short JOB_HUFA			= 4;				//护法
	public const short JOB_JINGYING 	= 5;				//精英
	public const short JOB_DIZI 		= 6;				//弟子
	
	public static DynamicDataCenter.DataReceiveDelegate clubListReceivedCallBack;
	
	/// <summary>
	/// All loaded club-list pages in one list, where page p sits at indices (p-1)*10 to p*10-1,
	/// kept sorted by rank.
	/// </summary>
	public static List<ClubInfoBean> showClubInfoLst = new List<ClubInfoBean>();
	/// <summary>
	/// Maps a page number to the time until which that page counts as fresh; a missing key means
	/// the page was never loaded.
	/// </summary>
	public static Dictionary<int, float> pageLastRequestTime = new Dictionary<int, float>();
	
	public static MyClubInfoBean clubInfo;
	public static MyInfoBean myInfo;
	public static JobTemplateVO myJobTempData;
	public static NoticeInfoBean noticeInfo;
	public static bool showAnnouncement = false;
	public static List<LogInfoBean> logInfo = new List<LogInfoBean>();
	
	//成员信息
	public static List<ClubMemberInfoBean> myClubMemberList = new List<ClubMemberInfoBean>();
	/// <summary>
	/// Refresh deadline in realtimeSinceStartup seconds; 0 means no member list has been received
	/// yet.
	/// </summary>
	public static float myClubMemberLstRequestTime = 0f;
	public static DynamicDataCenter.DataReceiveDelegate clubMemberReceivedCallBack;
	public static ClubMemberInfoBean curSelectedShowDetailMember;
	
	// 申请成员信息
	public static List<ApplyMemberInfoBean> applyClubMemberList = new List<ApplyMemberInfoBean>();
	public static float applyClubMemberLstRequestTime = 0f;
	public static DynamicDataCenter.DataReceiveDelegate applyClubMemberReceivedCallBack;
	public static ClubMemberInfoBean curSelectedApplyMember;
	
	//BOSS界面
	public static GC_CLUBBOSS_DATA_Msg currentClubBossMsg;

	/// <summary>
	/// Example: a list received at t=100 gets deadline 105. A call at t=103 only fires
	/// clubMemberReceivedCallBack with the cached list, while a call at t=106, or one with
	/// isImmediately, asks the server for the members of the player's club.
	/// </summary>
	public static void RequestClubMemberLstInfo(bool isImmediately = false)
	{
		if (isImmediately || myClubMemberLstRequestTime == 0 || myClubMemberLstRequestTime < Time.realtimeSinceStartup) 
		{
			TDDebug.LogClub("请求公会成员列表");
			ClubCGMessage.CG_Get_Club_Member_Info(RoleDataCenter.roleInfoData.roleInfoBean.clubId, true);
		}
		else if(clubMemberReceivedCallBack != null)
		{
			clubMemberReceivedCallBack();
		}
	}

	public static void SetClubMemberList(List<ClubMemberInfoBean> clubMemberInfoLst)
	{
		// Stores the passed list itself and sorts it in place, then moves the deadline so
		// RequestClubMemberLstInfo serves it from cache.
		myClubMemberList = clubMemberInfoLst;
		myClubMemberList.Sort(SortRank);
		myClubMemberLstRequestTime = Time.realtimeSinceStartup + PAGE_REFRESH_SECOND;
		if (clubMemberReceivedCallBack != null)
		{
			clubMemberReceivedCallBack();
		}
	}

	/// <summary>
	/// Sorts by title ascending, so JOB_ZHANGMEN (1) comes first and JOB_DIZI (6) last; within one
	/// title, higher totalContribute comes first, e.g. 900 before 300.
	/// </summary>
	static int SortRank(ClubMemberInfoBean beanA, ClubMemberInfoBean beanB)
	{
		if ( beanA.title == beanB.title)
		{
			return -1 * beanA.totalContribute.CompareTo(beanB.totalContribute);
		}
		return beanA.title.CompareTo(beanB.title);
	}
	
	/// <summary>
	/// Same freshness rule as RequestClubMemberLstInfo, applied to the applicant list with its own
	/// deadline and callback.
	/// </summary>
	public static void RequestApplyClubMemberInfo(bool isImmediately = false)
	{
		if (isImmediately || applyClubMemberLstRequestTime == 0 || applyClubMemberLstRequestTime < Time.realtimeSinceStartup) 
		{
			TDDebug.LogClub("请求申请公会成员列表");
			ClubCGMessage.CG_Get_Apply_Info(RoleDataCenter.roleInfoData.roleInfoBean.clubId, true);
		}
		else if(applyClubMemberReceivedCallBack != null )
		{
			applyClubMemberReceivedCallBack();
		}
	}
	
	public static void SetApplyClubMemberList(List<ApplyMemberInfoBean> clubMemberInfoLst)
	{
		// Applicants keep server order; unlike members they are not sorted.
		applyClubMemberList = clubMemberInfoLst;
		applyClubMemberLstRequestTime = Time.realtimeSinceStartup + PAGE_REFRESH_SECOND;
		if (applyClubMemberReceivedCallBack != null)
		{
			applyClubMemberReceivedCallBack();
		}
	}

	public static void RequestPageClubInfo(short page, bool isImmediately = false)
	{
		// Pages count from 1; page 0 is ignored and no callback fires.
		if (page == 0)
			return;
		if (isImmediately || !pageLastRequestTime.ContainsKey(page) || pageLastRequestTime[page] < Time.realtimeSinceStartup) 
		{
			TDDebug.LogClub("请求页面：" + page);
			ClubCGMessage.CG_Get_Club_List(page, ITEM_COUNT_IN_ONE_PAGE, true);
		}
		else
		{
			clubListReceivedCallBack(page);
		}
	}
	
	/// <summary>
	/// Replaces the slot of one page in showClubInfoLst. Example for page 2 (startPos 10) with 25
	/// cached clubs: a full reply of 10 removes indices 10 to 19 and inserts the new 10, keeping
	/// page 3. A short reply of 4 removes everything from index 10 on and inserts 4, leaving 14, so
	/// a short page ends the list.
	/// </summary>
	public static void AddClubInfoBean(int page, List<ClubInfoBean> clubInfoLst)
    {
		int startPos = (page - 1)*ITEM_COUNT_IN_ONE_PAGE;
		// An empty reply for a page with nothing cached changes nothing, sets no deadline and
		// fires no callback.
		if (clubInfoLst.Count == 0 && showClubInfoLst.Count <= startPos)
		{
			return;
		}
		if (clubInfoLst.Count < ITEM_COUNT_IN_ONE_PAGE)
		{
			showClubInfoLst.RemoveRange(startPos, showClubInfoLst.Count - startPos);
		}
		else if (showClubInfoLst.Count > startPos + ITEM_COUNT_IN_ONE_PAGE)
		{
			showClubInfoLst.RemoveRange(startPos, ITEM_COUNT_IN_ONE_PAGE);
		}
		else
		{
			// A full reply when the cache ends inside this page: 12 cached clubs lose indices 10
			// and 11, then 10 new ones go in, giving 20.
			showClubInfoLst.RemoveRange(startPos, showClubInfoLst.Count - startPos);
		}
		showClubInfoLst.InsertRange(startPos, clubInfoLst);
		// The whole list is re-sorted by rank ascending after each insert.
		showClubInfoLst.Sort(SortAddClubListRank);
		pageLastRequestTime[page] = Time.realtimeSinceStartup + PAGE_REFRESH_SECOND;
		clubListReceivedCallBack(page);
	}

	static int SortAddClubListRank(ClubInfoBean beanA, ClubInfoBean beanB)
	{
		return beanA.rank.CompareTo(beanB.rank);
	}

	/// <summary>
	/// Marks the club as applied to and reports the page holding it, worked out from its index:
	/// index 13 gives page 13/10+1 = 2.
	/// </summary>
	public static void UpdateClubInfoBeanState(int clubId)
	{
		int pos = 0;
		foreach(ClubInfoBean bean in showClubInfoLst) 
		{
			if (bean.id == clubId) 
			{
				bean.isApply = 1;
				break;
			}
			pos++;
		}
		clubListReceivedCallBack(pos/ITEM_COUNT_IN_ONE_PAGE + 1);
	
	}

	/// <summary>
	/// isAffiche equal to 1 turns the announcement on; club, personal and notice data are then
	/// stored and announced in that order.
	/// </summary>
	public static void SetClubPublicInfo(GC_Load_Club_Info_Msg msg)
	{
		showAnnouncement = msg.isAffiche == 1;
		UpdateClubPublicInfo(msg.clubInfo);
		UpdateClubPersonalInfo(msg.myInfo);
		UpdateClubNoticeInfo(msg.noticeInfo);
	}

	public static void UpdateClubPublicInfo(MyClubInfoBean msg)
	{
		clubInfo = msg;
		DynamicDataCenter.ReceiveData(EmDataType.CLUB_PUBLIC_INFO, msg);
	}

	public static void UpdateClubPersonalInfo(MyInfoBean msg)
	{
		myInfo = msg;
		// Looks up the job template for the player's current title and keeps it beside myInfo.
		myJobTempData = JobTemplateVODataCenter.GetTemplateVO(myInfo.title);
		DynamicDataCenter.ReceiveData(EmDataType.CLUB_PERSONAL_INFO, msg);
	}

	public static void UpdateClubNoticeInfo(NoticeInfoBean msg)
	{
		noticeInfo = msg;
		DynamicDataCenter.ReceiveData(EmDataType.CLUB_NOTICE_INFO, msg);
	}

	public static void UpdateClubLogInfo(List<LogInfoBean> msg)
	{
		logInfo = msg;
		DynamicDataCenter.ReceiveData(EmDataType.CLUB_LOG_INFO, msg);
	}
	
	/// <summary>
	/// Keeps at most logNumMax entries by dropping the oldest from the front. With a limit of 50
	/// and 52 stored, 52 - 49 = 3 are removed and the new entry makes 50. Listeners receive the
	/// single entry, not the list.
	/// </summary>
	public static void UpdateClubLogSingleInfo(LogInfoBean msg)
	{
		var logNumLimit = ClubConstantTemplateVODataCenter.GetTemplateVO(1);
		if (logInfo.Count >= logNumLimit.logNumMax)
        {
			//移除多余
			logInfo.RemoveRange(0, logInfo.Count - (logNumLimit.logNumMax - 1));
		}

		logInfo.Add(msg);
		DynamicDataCenter.ReceiveData(EmDataType.CLUB_LOG_INFO, msg);
	}

	public static void GetContributState(GC_Get_Contribute_State_Msg msg)
	{
		DynamicDataCenter.ReceiveData(EmDataType.CLUB_CONTRIBUTION_STATE, msg);
	}

	public static void GetScoreReward(GC_Get_Score_Reward_Msg msg)
	{
		DynamicDataCenter.ReceiveData(EmDataType.CLUB_SCORE_REWARD, msg);
	}

	public static void GetContribution(GC_Contribution_Msg msg)
	{
		DynamicDataCenter.ReceiveData(EmDataType.CLUB_CONTRIBUTION, msg);
	}

	public static void ClubShowRank(GC_Show_Club_Rank_Msg msg)
	{
		RankingDataCenter.clubRankingData = msg;
		DynamicDataCenter.ReceiveData(EmDataType.CLUB_SHOW_RANK, msg);
	}

	//检查工会功能是否开启
	public static bool IsClubFunctionOpened(int functionID)
	{
		// Ids of 0 or below count as open. Otherwise the level in clubInfo must reach the
		// template's openLv, and an id with no template counts as closed. This branch reads
		// clubInfo, so club info must have been set before.
		if (functionID <= 0)
			return true;

		var funcVO = ClubFunctionTemplateVODataCenter.GetTemplateVO(functionID);
		if (funcVO!=null)
		{
			return clubInfo.lv >= funcVO.openLv;
		}
		return false;
	}

	/// <summary>
	/// Deadlines go back to 0 so the next Request call goes to the server; callbacks are cleared
	/// and DynamicDataCenter is asked to remove data and callbacks for each club data type.
	/// </summary>
	public static void RemoveAllData() 
	{
		showClubInfoLst.Clear();
		pageLastRequestTime.Clear();
		clubListReceivedCallBack = null;
		
		clubInfo = null;
		myInfo = null;
		myJobTempData = null;
		noticeInfo = null;
		logInfo.Clear();
		
		myClubMemberList.Clear();
		myClubMemberLstRequestTime = 0;
		clubMemberReceivedCallBack = null;
		curSelectedShowDetailMember = null;

		applyClubMemberList.Clear();
		applyClubMemberLstRequestTime = 0;
		applyClubMemberReceivedCallBack = null;
		curSelectedApplyMember = null;

		DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.CLUB_LIST);
		DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.CLUB_PUBLIC_INFO);
		DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.CLUB_PERSONAL_INFO);
		DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.CLUB_NOTICE_INFO);
		DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.CLUB_LOG_INFO);
		DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.CLUB_CONTRIBUTION_STATE);
		DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.CLUB_SCORE_REWARD);
		DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.CLUB_SCORE_REWARD);
		DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.CLUB_CONTRIBUTION);
		DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.CLUB_RECEIVE_LIMIT_SHOP);
		DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.CLUB_UPDATE_LIMIT_SHOP);
		DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.CLUB_BUY_LIMIT_SHOP);
		DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.CLUB_SHOW_RANK);
	}
	
	// 接收通知工会boss数据
	public static void GetClubBossData(GC_CLUBBOSS_DATA_Msg msg)
	{
		currentClubBossMsg = msg;
		DynamicDataCenter.ReceiveData(EmDataType.GET_CLUBBOSS_DATA, msg);
	}
	
	// 接收通知挑战公会boss数据
	public static void GetChallengeClubBossData(GC_CLUBBOSS_DARE_Msg msg)
	{
		// Stored for the PVP data center only; no listener is notified here.
		PvpDataCenter.clubBossBattleResult = msg;
	}
	
	// 接收通知个人 参与伤害排名信息
	public static void GetBossHurtRankData(GC_HURT_RANK_DATA_Msg msg)
	{
		DynamicDataCenter.ReceiveData(EmDataType.GET_HURT_RANK_DATA_Msg, msg);
	}
	
	// 接收通知个人 参与工会伤害排名信息
	public static void GetClubBossHurtRankData(GC_CLUB_HURT_RANK_DATA_Msg msg)
	{
		DynamicDataCenter.ReceiveData(EmDataType.GET_CLUB_HURT_RANK_DATA_Msg, msg);
	}
	
	// 接收购买次数信息
	public static void GetClubBossBuyTimesData(GC_BUY_DARE_NUM_Msg msg)
	{
		DynamicDataCenter.ReceiveData(EmDataType.BUY_DARE_NUM, msg);
	}
}
