/*
 * Server reply codes, battle-result popup statuses and competition stages. Server-list replies use
 * the 100 range and game-server-list replies the 200 range, and the two ranges list their
 * invalid-parameter and invalid-batch codes in opposite order.
 */
using UnityEngine;

/*
 *
 * 免登公共服务器返回消息(服务器列表)
 * 
 */
public enum EGetServerInfoListRes
{
	CLIENT_PUB_SERVE_OK = 100,					   //服务器消息：获取服务器列表成功
	CLIENT_PUB_SERVE_PARAM_INVALID = 101,         //服务器消息：客户端非法参数
	CLIENT_PUB_SERVE_CLIENTBATCH_INVALID = 102,	   //服务器消息：客户端客户端包批次无效
}

public enum EGetGameserverListRes
{
	CLIENT_GAME_SERVE_OK = 200,   					//服务器消息：获取游戏服务器列表成功
	CLIENT_GAME_SERVE_CLIENTBATCH_INVALID = 201,	//服务器消息：客户端客户端包批次无效
	CLIENT_GAME_SERVE_PARAM_INVALID = 202,			//服务器消息：客户端非法参数
	CLIENT_GAME_SERVE_NULLLIST = 203,				//服务器消息：游戏服务器列表为空
}

// 飘窗消息
public enum EmBattleResultStatus
{
     Arena_Success = 1,  // 竞技场胜利
     Arena_Fail = 2,   //  竞技场失败

	//通天塔
	Tower_Success =21,	//通天塔胜利
	Tower_Fail	  =22,	//通天塔失败

	//世界BOSS
	WorldBoss_Success =31, //世界BOSS胜利
	WorldBoss_Fail	  =32,	//世界BOSS失败

    /// <summary>
    /// Values 11 to 15 are set explicitly, so listing them after 31 and 32 leaves their numbers
    /// unchanged.
    /// </summary>
    OrnamentPick_Five = 11,		// 饰品挑战通关5关
    OrnamentPick_One_Success = 12,	// 饰品挑战挑战一层成功
    OrnamentPick_One_Fail = 13,		// 饰品挑战挑战一层失败
    OrnamentPick_OneKeyPick_Success = 14,	// 饰品挑战一键挑战成功
    OrnamentPick_OneKeyPick_Fail = 15,	// 饰品挑战一键挑战失败

	//军团pvp
	pvpcheck_success = 23,  //玩家胜利
	pvpcheck_fail = 24,   //玩家失败

	/// <summary>
	/// From 33 to 40, each pair puts success on the odd value and failure on the even one.
	/// </summary>
	Limit_Recruit_Hero_Success = 33,
	Limit_recruit_Hero_Fail = 34,
	REWARD_STATUS_PVPREPORT_SUCCESS = 35,
	REWARD_STATUS_PVPREPORT_FAIL = 36,
	REWARD_STATUS_MINE_LOOT_SUCCESS = 37,
	REWARD_STATUS_MINE_LOOT_FAIL = 38,
	REWARD_STATUS_MINE_BEATBACK_SUCCESS = 39,
	REWARD_STATUS_MINE_BEATBACK_FAIL = 40,
	
}

public enum EmCompetitionStatus
{
	NONE									=-2	,
	CONTEST_STATUS_CLOSE					=-1	,
	CONTEST_STATUS_FREE						= 0	,
	/// <summary>
	/// INIT shares 0 with FREE, so SIGNUP takes 1 and the stages count up to BEGIN_SETTLEMENT at
	/// 10; a value of 0 alone cannot tell FREE from INIT.
	/// </summary>
	CONTEST_STATUS_INIT						= CONTEST_STATUS_FREE	,
	CONTEST_STATUS_SIGNUP						,
	CONTEST_STATUS_START_MATCHING				,
	CONTEST_STATUS_END_MATCHING					,
	CONTEST_STATUS_AUDITION_ADJUSTMENT			,
	CONTEST_STATUS_AUDITION_START_BATTLE		,
	CONTEST_STATUS_AUDITION_END_BATTLE			,
	CONTEST_STATUS_ELIMINATE_ADJUSTMENT			,
	CONTEST_STATUS_ELIMINATE_START_BATTLE		,
	CONTEST_STATUS_ELIMINATE_END_BATTLE			,
	CONTEST_STATUS_BEGIN_SETTLEMENT				,
}
