namespace FengBao.Static
{
    /// <summary>
    /// Values start at 1 with no 0 member, so default(EmSignInType) has no name. sevenDays to
    /// luxury are 1 to 3.
    /// </summary>
    public enum EmSignInType
    {
        /// <summary>
        /// 天天领取邮件物品
        /// </summary>
        sevenDays = 1,
        /// <summary>
        /// 每月领取+ 连续签到有礼
        /// </summary>
        thirtyDays = 2,
        /// <summary>
        /// 豪华签到
        /// </summary>
        luxury = 3
    }
    /// <summary>
    /// Can is 0 and therefore the default. The values skip from 3 to 9, so ints 4 to 8 cast to this
    /// type give unnamed values.
    /// </summary>
    public enum EmSignInStatus
    {
        /// <summary>
        /// 可以签到
        /// </summary>
        Can = 0,
        /// <summary>
        /// 已经签到
        /// </summary>
        Done = 1,
        // 补签已经过期
        Expried = 2,
        // 需要充值
        Charge = 3,
        /// <summary>
        /// 不可领取。和0的差别对于服务端而言，对客户端无用。
        /// </summary>
        CanNot = 9,

    }

    //根据EmDataType新建一个对象

    public enum EmDataType:int
    {
        /// <summary>
        /// NONE is -1 so that MALL_ALL_CUSTOM lands on 0. Every member after NONE is numbered
        /// implicitly, for example NEW_FUNCTION_OPEN is 1 and EQUIP_REFINE_DATA is 2. As a result,
        /// default(EmDataType) is MALL_ALL_CUSTOM rather than NONE. Inserting or removing any
        /// member renumbers everything that follows, so new members belong at the end.
        /// </summary>
        NONE = -1,
        
        /// <summary>
        /// 限时神将 （新开BossA奖励)
        /// </summary>
        MALL_ALL_CUSTOM,
        /// <summary>
        /// 新功能开启
        /// </summary>
        NEW_FUNCTION_OPEN,

        // 装备强化界面初始化请求数据返回 DWORD(级数)+DWORD(炼制丹药消耗金钱)+DWORD(获得的经验)
        EQUIP_REFINE_DATA,

        // 英雄界面饰品信息
        ORNAMENT_IN_SLOT,
        // 饰品界面碎片信息                      PCHAR 				五行碎片
        ORNAMENTCHIPS_INFO,

        // 玩家基本信息
        PLAYERINFO, // DWORD iVipLevel + DWORD iVipExp + DWORD iLevel + DWORD iHonor;

        // 体力
        PLAYER_STRENGTH_ENERY, // DWORD + DWORD

        // 英雄列表
        HERO_DATA_LIST,

        // 英雄碎片列表
        HERO_DEBRIS_DATA_LIST, // PCHAR aIds DEBRIS_IDCOUNT

        // 背包(物品)列表
        ITEM_IN_SLOT, //PCHAR aCurrentItems COUNT3

        // 背包(碎片)列表
        FRAGMENT_IN_SLOT, //PCHAR aCurrentItems COUNT3

        // 背包(装备)列表
        EQUIP_IN_SLOT, //PCHAR aCurrentItems COUNT3

        // 背包(已合成装备)列表
        BAG_COMPOSE_EQUIP, //PCHAR aCurrentItems COUNT3

        // 成就任务完成情况
        PLAYER_ALL_TASK,

        // 副本闯关记录
        BATTLE_FIELD_LEVEL_INFO, // FieldLevelInfo

        // 每日特殊波次闯关次数
        BATTLE_FIELD_SPECIAL_WAVE_INFO,

        // 每日噩梦波次挑战次数
        BATTLE_FIELD_NIGHTMARE_WAVE_INFO,

        // 每日特殊波次当天领取奖励记录
        BATTLE_FIELD_SPECIAL_WAVE_GIFT,

        // 每日噩梦波次当天领取奖励记录
        BATTLE_FIELD_NIGHTMARE_WAVE_GIFT,

        // 每日特殊波次首杀即死玩家信息
        BATTLE_FIELD_SPECIAL_FIRSTKILL,

        // 每日噩梦波次首杀即死玩家信息
        BATTLE_FIELD_NIGHTMARE_FIRSTKILL,

        // 通关副本首杀即死玩家信息         ---(该条数据广播)
        BATTLE_FIELD_NORMAL_FIRSTKILL,

        // 通关副本奖品信息                 ---(该数据广播)
        BATTLE_FIELD_MAX_FIGHT_NUM,

        // 当前副本上阵英雄的信息()
        POST_HERO_IN, // PCHAR

        // 招募请求数据
        RECRUIT_SHOW, // PCHAR 顶级神魔宝箱条数 + 抽卡次数 + 免费抽卡次数 + 招募花费的魔晶数 + 五次抽英雄剩余次数 + 十赛抽英雄剩余次数 + 五次抽英雄价格 + 炼制十赛花费 + 特殊提示

        // 招募英雄请求
        RECRUIT_HERO, //PCHAR 

        // 特殊武将抽取次数 + 战神积极值 + 珍品积分 + 珍品图鉴
        RECRUIT_SPECIALLY_HERO, //PCHAR
        //获取商城商品列表
        SHOP_SHOW_LIST,
        //购买物品
        SHOP_BUY,
        //成长基金表
        GROWTHFUND_SHOW,
        //激活成长基金
        GROWTHFUND_ACTIVE,
        //领取成长基金奖励
        GROWTHFUND_AWARD,

        //排行榜请求
        RANKING_SHOW,
        //自己排名与数据
        RANKING_SELF,
        //英雄排名
        RANKING_HERO,
        //装备排名
        RANKING_EQUIPMENT,
        //饰品排名
        RANKING_ORNAMNET,
        //PVP玩家上阵英雄信息
        PVP_SHOW_ROLE_HERO,
        //PVP主界面数据
        ARENA_DATA,
        //邮箱请求
        GET_MAIL_LIST,
        // 邮箱更新
        UPDATE_MAIL_LIST,
        //查看邮件
        CHECK_MAIL,
        //领取附件            
        CHECK_ANNEX,
        /*
		    获取挑战战神副本次数信息
		*/
        DAILY_INSTANCE_CHALLEGE_TIME,

        /*
		    挑战战神副本
		*/
        DAILY_INSTANCE_CHALLEGE,


        /*
		    挑战战神副本完成
		*/
        DAILY_INSTANCE_CHALLEGE_END,

        /*
            挑战战神副本上阵英雄
        */
        DAILY_INSTANCE_HERO_IN,
        /*
            挑战战神副本上阵英雄显示
        */
        DAILY_INSTANCE_SHOW_HERO,

        /// <summary>
        /// This is implicitly 48, one past DAILY_INSTANCE_SHOW_HERO. That holds only while every
        /// member above keeps its place.
        /// </summary>
        DAILY_INSTANCE_IS_PASSED_PVP,

        //寻神副本信息
        TREASURE_INFO,

        //获取爬塔榜排名
        CLIMB_RANK_SHOW,

        //神秘商店显示
        MYSTERY_SHOP_SHOW,

        //神秘商店列表
        MYSTERY_SHOP_LIST,

        //购买物品
        MYSTERY_SHOP_BUY,

        //世界BOSS信息
        WORLDBOSS_INFO,
        //限时商店显示
        PRICE_SHOP_SHOW,

        //限时商店购买
        PRICE_SHOP_BUY,

        //分解请求数据
        RETRIEVE_REBRON,
        //分解请求
        RETRIEVE_SPLIT,
        //分解请求数据返回
        RETRIEVE_SHOW_REBRON,
        //分解请求返回
        RETRIEVE_SHOW_SPLIT,
        //开启栏位显示
        FLAG_OPEN_PET,
        //选择操作栏位
        FLAG_SELECT_PET,
        //安装旗子
        FLAG_INSTALL_FLAG,
        //获取栏位信息
        FLAG_GET_PATLIST,
        //显示栏位旗子
        FLAG_INSTALL_FLAGLIST,
        //显示旗子信息
        FLAG_GET_FLAGLIST,
        //刷新旗子信息
        FLAG_UPDATE_FLAGLIST,
        //旗子合成
        FLAG_COMPOSE_FLAG,


        //首充豪华混战 - 服务端下发活动信息 每天% 
        FIRST_RECHARGE_DATA,
        // 首充双倍  - 服务端下发活动信息
        FIRST_RECHARGE_DOUBLE_DATA,
        //月卡 - 服务端下发月卡信息 
        MONTH_CARD_DATA,

        //日常任务列表
        DailyTaskList,

        //日常任务状态更新
        DailyTaskUpdate,

        //获得日常任务累计积分
        DailyTaskIntegral,

        //领取日常任务奖励
        DailyTaskReward,

        //领取日常任务累积奖励
        DailyTaskIntegrationReward,

        //更新体力和行动点
        STRENGTH_RAISE_FEEDBACK,

        //精彩活动列表
        OperationActivityShowList,
        //精彩活动项目详情
        OperationActivityShowItemDetail,
        //领取精彩活动奖励
        OperationActivityReward,
        //兑换活动的信息
        OperationActivityExchangeData,
        //兑换活动的兑换请求
        OperationActivityExchangeRequest,

        //限时神将活动内容（兼容最终开启、最终开启得分）
        LimitRecruitShowDetail,
        //更新限时神将排名
        LimitRecruitUpdateRank,
        //获取限时神将积分奖励
        LimitRecruitGetScore,

        //请求军团列表
        CLUB_LIST,
        //请求军团公开信息
        CLUB_PUBLIC_INFO,
        //请求个人军团信息
        CLUB_PERSONAL_INFO,
        //请求军团宣言信息
        CLUB_NOTICE_INFO,
        //请求军情
        CLUB_LOG_INFO,
        //请求获取上次捐献后冷却时间
        CLUB_CONTRIBUTION_STATE,
        //领取铸将池积分奖励
        CLUB_SCORE_REWARD,
        //贡献军团成员
        CLUB_CONTRIBUTION,
        //领取限时商店列表
        CLUB_RECEIVE_LIMIT_SHOP,
        //刷新限时商店单个列表
        CLUB_UPDATE_LIMIT_SHOP,
        //购买限时商店单个商品
        CLUB_BUY_LIMIT_SHOP,

        //请求军团神将排行数据
        CLUB_SHOW_RANK,
        /// <summary>
        /// 发红包次数
        /// </summary>
        CLUB_REDPACKET_SEND_TIMES,
        /// <summary>
        /// 领红包历次数
        /// </summary>
        CLUB_REDPACKET_PICK_TIMES,
        /// <summary>
        /// 玩家发红包的情况
        /// </summary>
        CLUB_ROLE_REDPACKET_INFO,
        /// <summary>
        /// 领红包的信息
        /// </summary>
        CLUB_MY_REDPACKET_INFO,
        /// <summary>
        /// 军团领红包情况
        /// </summary>
        CLUB_CLUB_REDPACKET_INFO,


        /*
        军团战
        */
        /// <summary>
        /// 军团战主界面信息
        /// </summary>
        CLUB_BATTLE_ENTER,
        /// <summary>
        /// 军团战PVP排行时信息
        /// </summary>
        CLUB_BATTLE_PVP_RANK,
        /// <summary>
        /// 军团战加油次数
        /// </summary>
        CLUB_BATTLE_MY_INSPIRE,
        /// <summary>
        /// 军团战购买挑战次数
        /// </summary>
        CLUB_BATTLE_BUY_CHALLENGE,
        /// <summary>
        /// 军团战挑战大厅
        /// </summary>
        CLUB_BATTLE_SEL_LEVEL,
        /// <summary>
        /// 军团战看Boss时所有军团累计的加油次数
        /// </summary>
        CLUB_BATTLE_ALL_INSPIRE,
        /// <summary>
        /// 军团战获取自己的英雄信息
        /// </summary>
        CLUB_BATTLE_MY_HERO,
        /// <summary>
        /// 军团战更新英雄信息
        /// </summary>
        CLUB_BATTLE_HERO_UPDATE,
        /// <summary>
        /// 军团战看Boss伤害排行
        /// </summary>
        CLUB_BATTLE_CLUB_RANK,
        /// <summary>
        /// 军团战上阵英雄
        /// </summary>
        CLUB_BATTLE_HERO_IN,
        /// <summary>
        /// 军团战挑战Boss
        /// </summary>
        CLUB_BATTLE_CHALLENGE,
        /// <summary>
        /// 军团战请求当前状态【开启、未开启、城战中、停战中】
        /// </summary>
        CLUB_BATTLE_STATUS,
        /// <summary>
        /// 军团战上阵英雄（废弃）
        /// </summary>
        CLUB_BATTLE_UPTEAM,

        /*
        无尽神殿
        */
        //无尽爬塔
        INFINITE_TOWER_INFO,

        //发送喇叭的结果消息id
        UseHornSendResult,
        //喇叭内容id
        UseHornContent,


        /// <summary>
        /// These two members also take their numbers purely from position, so renaming them is
        /// harmless but moving them is not.
        /// </summary>
        BeastData,
        BeasSoulData,

        //--- 分享 ---
        //活动主信息
        InviteActiveMainInfo,
        //奖励信息
        InviteRewardidInfo,
        //奖励领取
        InviteActiveCountInfo,
        //分享-列表
        ShareList,
        //分享-分享更新
        UpdateShare,
        //分享-返利
        ShareReturn,
        //分享-领取奖励
        GiveShareReward,

        /// <summary>
        /// 摇摇排行
        /// </summary>
        ShakeData,

        /// <summary>
        /// 摇摇榜人物伤害最高信息
        /// </summary>
        ShakeBestPlayer,

        // 婚前---战火涅槃
        /// <summary>
        /// 获取战火涅槃最高纪录---偷梁换柱，这里用作发奖显示文字
        /// </summary>
        WarHighestRankInfo,
        /// <summary>
        /// 获取我的战火涅槃排行榜
        /// </summary>
        WarHighestMyRank,
        /// <summary>
        /// 获取我的积分
        /// </summary>
        WarHighestMyScore,
        /// <summary>
        /// 获取战火涅槃关卡记录
        /// </summary>
        WarHighestLevelDataList,
        /// <summary>
        /// 获取我战火涅槃击杀波次和 真实的关卡记录（扫荡使用）
        /// </summary>
        WarHighestWaveDataList,



        /// <summary>
        /// 神兵
        /// </summary>
        ArtifactData,
        /// <summary>
        /// 神兵--分解、传承
        /// </summary>
        Artifact_SplitOrInherit,


        /// <summary>
        /// 沙场天梯比赛报名状态
        /// </summary>
        Competition_SignState,
        /// <summary>
        /// 沙场天梯当前比赛轮次和状态
        /// </summary>
        Competition_Status,
        /// <summary>
        /// 沙场天梯当前比赛轮次
        /// </summary>
        Competition_Round,
        /// <summary>
        /// 沙场天梯昨日排名前三
        /// </summary>
        Competition_YesterdayTop3,
        /// <summary>
        /// 今日对战列表
        /// </summary>
        Competition_TodayKnockout,
        /// <summary>
        /// 历史对战列表
        /// </summary>
        Competition_HistoryKnockout,
        /// <summary>
        /// 我的历史对局
        /// </summary>
        Competition_MyHistory,
        /// <summary>
        /// 我的对战阵容和积分
        /// </summary>
        Competition_MyBattleData,
        /// <summary>
        /// 晋级赛数据
        /// </summary>
        Competition_AuditionInfo,
        /// <summary>
        /// 押注玩家
        /// </summary>
        Competition_BetRoleInfo,
        /// <summary>
        /// 押注状态
        /// </summary>
        Competition_BetStatus,
        /// <summary>
        /// 满足报名条件自动提示
        /// </summary>
        Competition_MeetCondition,

        /// <summary>
        /// 幸运大转盘显示数据
        /// </summary>
        TURNTABLE_SHOW,
        /// <summary>
        /// 幸运大转盘抽取结果
        /// </summary>
        TURNTABLE_PLAY,
        /// <summary>
        /// 签到数据
        /// </summary>
        SignInData,

        /// <summary>
        /// 聊天独立进程推送发世界红包请求时间
        /// </summary>
        worldRedPacketRequestTime,


        /// <summary>
        /// 获得更多的矿，页码
        /// </summary>
        GetOnePageMineData,
        /// <summary>
        /// 获得某一个矿的详细信息
        /// </summary>
        GetOneMine_Data,

        /// <summary>
        /// 被挤下矿时服务端推送
        /// </summary>
        Mine_KickPlayer,
        /// <summary>
        /// 占矿成功
        /// </summary>
        OccupyMineSuccess,
        /// <summary>
        /// 帮矿成功
        /// </summary>
        HelpMineSuccess,
        /// <summary>
        /// 放弃矿
        /// </summary>
        GiveUpMine,
        /// <summary>
        /// 放弃帮助矿
        /// </summary>
        HelperGiveUpMine,
        /// <summary>
        /// 更改结算时间
        /// </summary>
        GrabMineSettime,
        GrabMyMail,
        GrabOtherMail,


        /// <summary>
        /// The members in this last group still have no explicit values and keep counting on from
        /// GrabOtherMail.
        /// </summary>
        BESTSELLINFO,  //下发畅销榜商品

        BESTSELLREWARD,//领取畅销奖励


        GET_CLUBBOSS_DATA,//获取积分挑战Boss数据

        GET_ChallengeCLUBBOSS_DATA,//挑战boss结果

        GET_HURT_RANK_DATA_Msg,//个人排行榜
        GET_CLUB_HURT_RANK_DATA_Msg,//军团排行榜
        /// <summary>
        /// BUY_DARE_NUM is the last member. Appending after it is the only change that leaves every
        /// existing EmDataType value untouched.
        /// </summary>
        BUY_DARE_NUM,//购买挑战积分次数
    };
}
