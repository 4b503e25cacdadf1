/// <summary>
/// Holds the string keys that name the UI panels and the Resources folders that hold their prefabs.
/// UIPanelManagerBase uses each value both as the key in panelMap and as the prefab name, loading
/// folder + value, so a value must match the asset name exactly; the constant's own identifier
/// plays no part at runtime. Some keys also appear in the function-gate maps of UIPanelManagerBase.
/// A few distinct constants share one value, so they resolve to a single cached panel.
/// </summary>
public class UIPanelDefine
{
    /// <summary>
    /// Ends in a slash because LoadPanel joins it directly to the panel key: PathBattle +
    /// "UIBattlePanel" gives "PanelPrefab/Battle/UIBattlePanel" for Resources.Load.
    /// UIPanelManagerBattle.Awake assigns an identical literal to resourcePath.
    /// </summary>
    public const string PathBattle = "PanelPrefab/Battle/";
    /// <summary>
    /// City prefab folder. Like the other folders it must keep its trailing slash, or the joined
    /// path would fuse folder and panel names, e.g. "PanelPrefab/CityMainCityUIPanel".
    /// </summary>
    public const string PathCity = "PanelPrefab/City/";
    /// <summary>
    /// Login prefab folder, usable as the path argument of OpenPanelInPath. That method only
    /// consults the path when the panel is not already cached.
    /// </summary>
    public const string PathLogin = "PanelPrefab/Login/";
    /// <summary>
    /// Folder for panels used across scenes; the same concatenation rule as PathBattle applies.
    /// </summary>
    public const string PathGlobal = "PanelPrefab/Global/";
    /// <summary>
    /// Club prefab folder. Keys in the club regions below do not pick this folder by themselves;
    /// only the path handed to the loader does.
    /// </summary>
    public const string PathClub = "PanelPrefab/Club/";
    /// <summary>
    /// The folder string is spelled "WarHighest" with a capital H while the identifier is not;
    /// asset lookups depend on the string only.
    /// </summary>
    public const string PathWarhighest = "PanelPrefab/WarHighest/";

    /// <summary>
    /// Key looked up in panelMap and appended to a folder path to find the prefab. It is in neither
    /// function map, so IsPanelFunctionOpen lets it through.
    /// </summary>
    public const string TreasureRewardPanel = "TreasureRewardPanel";

    /// <summary>
    /// The value ("MainCityUIPanel") differs from the identifier. Renaming the prefab means
    /// changing this string, while renaming the constant changes nothing at runtime.
    /// </summary>
    public const string MainCityPanel = "MainCityUIPanel";
    /// <summary>
    /// 主城场景的主面板控件
    /// </summary>
    public const string SceneUIPanelCity = "SceneUIPanelCity";
    public const string StrengthEnergyBuyPanel = "StrengthEnergyBuyPanel";
    /// <summary>
    /// Mapped to function id 1 in panel_function_map. Until RoleDataCenter reports id 1 as opened,
    /// OpenPanel returns null and shows that function's click tip.
    /// </summary>
    public const string HeroPanel = "HeroPanel";
    public const string HeroInfoPanel = "HeroInfoPanel";
    public const string HeroAttributePanel = "HeroAttributePanel";

    public const string HeroDetailedAttributePanel = "HeroDetailedAttributePanel";
    /// <summary>
    /// The identifier and the asset name order their words differently ("HeroComposeUIPanel");
    /// search by the value when tracing which prefab loads.
    /// </summary>
    public const string UIHeroComposePanel = "HeroComposeUIPanel";
    public const string HeroSkillTipPanel = "HeroSkillTipPanel";
    /// <summary>
    /// The key is spelled as it stands ("Equiment"). The string must match the prefab name for
    /// Resources.Load or the bundle loader to find it.
    /// </summary>
    public const string HeroChooseEquimentPanel = "HeroChooseEquimentPanel";

    //背包
    public const string BagPanel = "bagUIpanel";
    /// <summary>
    /// Gated by function id 4. Opening it while that function is locked yields null and a notice.
    /// </summary>
    public const string TASKPANEL = "TaskPanel";
    /// <summary>
    /// The prefab name starts with "UI" while the identifier does not.
    /// </summary>
    public const string TaskFinishLogPanel = "UITaskFinishLog"; //任务完成面板

    public const string BagBatchUse = "BagBatchUse";

    public const string BagMulSell = "BagMulSell";

    /// <summary>
    /// The value "UIObtainEquipPanel" is spelled differently from the identifier; only the value
    /// reaches the loader.
    /// </summary>
    public const string ObtianEquipPanel = "UIObtainEquipPanel";

    //副本
    public const string FbWaveDetailUIpanel = "FbWaveDetailUIpanel";
    public const string FbSaoDangUIpanel = "FbSaoDangUIpanel";
    /// <summary>
    /// Each Fb key is a separate panelMap entry, so the sweep panel and its result panel are two
    /// cached instances that can both sit in the open stack.
    /// </summary>
    public const string FbSaoDangResultpanel = "FbSaoDangResultpanel";
    public const string FbJieSuanUIpanel = "FbJieSuanUIpanel";
    /// <summary>
    /// This panel loads from "UIPostedPanel", not from a name that begins with Fb.
    /// </summary>
    public const string FbPostedUIpanel = "UIPostedPanel";  //驻守
    public const string FbEmptyTowerTip = "EmptyTowerTip";  //提示过关未驻守
    public const string FbMonsterTutorial = "MonsterTutorial";  //怪物教程
    public const string FbStarAwardUIpanel = "FbStarAwardUIpanel";
    public const string FbLevelUIPanel = "FbLevelUIPanel";
    public const string FbResetUIPanel = "FbResetUIPanel";
    /// <summary>
    /// None of the Fb keys appear in the function maps, so IsPanelFunctionOpen never blocks them.
    /// </summary>
    public const string FbChallengeUIpanel = "FbChallengeUIpanel";
    public const string TestUIPanel = "TestUIPanel";

    // 法宝相关
    public const string OrnamentBagPanel = "OrnamentBagPanel";  //法宝背包界面
    /// <summary>
    /// Gated by function id 13. The value drops the "UI" prefix that the identifier carries.
    /// </summary>
    public const string UIOrnamentPickPanel = "OrnamentPickPanel"; //法宝物品界面
    public const string OrnamentQiangDuoResultpanel = "OrnamentQiangDuoResultpanel"; //夺宝结果界面
    public const string OrnamentStrengthAndRefiningPanel = "OrnamentStrengthAndRefiningPanel";  //熔炼、强化界面
    public const string OrnamentDetailPanel = "OrnamentDetailPanel";    //详细属性界面

    //战斗界面
    public const string BattlePanel = "UIBattlePanel";
    /// <summary>
    /// In the battle scene with bundle loading on, LoadPanel passes this value to
    /// AssetBundleLoader.LoadBattleUIPanel instead of Resources.Load.
    /// </summary>
    public const string BattleTipsSlider = "BattleTipsSlider";  //战斗tips滚动面板
    /// <summary>
    /// Ungated key; it opens through the same stack logic as any other panel, so its isFullscreen
    /// flag decides whether the panels below it get hidden.
    /// </summary>
    public const string TalkTips = "TalkTips";

    //血包界面
    public const string BloodPackage = "BloodPackage";

    //战斗结果界面
    public const string PVPResultPanel = "PVPResultPanel";
    public const string WorldBossResultPanel = "WorldBossResultPanel";

    //播放片头动画
    public const string PlayIntroVideoPanel = "PlayIntroVideoPanel";

    //群英会
    public const string MassPVPPanel = "UIMassPVPPanel";
    //Notic
    public const string MoneyNotic = "MoneyNoticPanel";
    //Log
    public const string UILogPanel = "UILogPanel";
    //update
    public const string UIUpdateVersionPanel = "UIUpdateVersionPanel";
    //被顶号
    public const string UIRefusePanel = "UIRefusePanel";
    /// <summary>
    /// 加载界面
    /// </summary>
    public const string LoadingFlowerPanel = "LoadingFlower";
    /// <summary>
    /// 元素不足
    /// </summary>
    public const string MaterialOriginPanel = "MaterialOriginPanel";

    //登录和创角界面
    public const string ChooseLoginTypePanel = "ChooseLoginTypePanel";  //选择登陆界面
    public const string ChooseServerPanel = "ChooseServerPanel";        //选择服务器界面
    public const string LoginGamePanel = "LoginGamePanel";              //登录界面
    public const string ProtectNoticePanel = "ProtectNoticePanel";
    public const string UserAgreenmentPanel = "UserAgreenmentPanel";        //用户协议和实名认证
    /// <summary>
    /// The key "GuestRegistNotice" does not resemble the identifier; the prefab must carry this
    /// exact name.
    /// </summary>
    public const string UIRegistAccountNoticePanel = "GuestRegistNotice";    //游客注册提示界面


    /// <summary>
    /// The PVP key is in neither function map, so opening it skips the unlock check.
    /// </summary>
    public const string PVPPanel = "PVPPanel";

    //抽卡
    public const string RecruitPanel = "RecruitUIpanel";
    /// <summary>
    /// The preview and result keys are ungated even though RecruitPanel itself maps to function id
    /// 3.
    /// </summary>
    public const string RecruitPreviewPanel = "RecruitPreviewUIpanel";
    public const string RecruitResultPanel = "RecruitResultUIpanel";
    //抽卡武将评级界面
    public const string RecruitHeroGradePanel = "RecruitHeroGradePanel";

    //竞技场
    public const string ArenaShop = "ArenaShop";
    public const string ShopMulBuy = "ShopMulBuy";//批量购买面板
    public const string ArenaRankingPanel = "ArenaRankingPanel";
    /// <summary>
    /// Has the same value as UIClubOwnHeroPanel, so both constants address one panelMap entry.
    /// Opening either one reuses the instance the other loaded.
    /// </summary>
    public const string RankingOwnHeroPanel = "RoleOwnHeroPanel";
    /// <summary>
    /// Gated by function id 19.
    /// </summary>
    public const string MailPanel = "MailPanel";
    /// <summary>
    /// Gated by function id 12. ArenaLineUpPanel and the other arena keys are not gated.
    /// </summary>
    public const string ArenaPanel = "ArenaPanel";
    public const string ArenaLineUpPanel = "ArenaLineUpPanel";
    public const string ArenaRankUpPanel = "ArenaRankUpPanel";

    //每日副本
    public const string DailyInstance = "DailyInstance";
    public const string DailyInstanceChoice = "DailyInstanceChoice";
    /// <summary>
    /// The value carries a "UI" prefix and the spelling "Challege"; lookups must use it unchanged.
    /// </summary>
    public const string DailyBuyChallege = "UIDailyBuyChallege";

    //无尽之塔
    public const string InfiniteTowerPanel = "InfiniteTowerPanel";
    //选择难度
    public const string InfiniteTowerChooseDifficultyPanel = "InfiniteTowerChooseDifficultyPanel";
    public const string InfiniteTowerAwardsPreviewPanel = "InfiniteTowerAwardsPreviewPanel";

    //命运寻宝
    public const string TreasureUIPanel = "TreasureUIPanel";
    public const string TreasurePreviewUIPanel = "TreasurePreviewUIPanel";
    /// <summary>
    /// The value ends in a lowercase "UIpanel". Dictionary keys compare exactly, so
    /// "TreasureResultUIPanel" would be a different panelMap entry and a different prefab name.
    /// </summary>
    public const string TreasureResultUIPanel = "TreasureResultUIpanel";
    public const string CommonRewardPanel = "CommonRewardPanel";

    //世界Boss
    public const string WorldBossUIPanel = "WorldBossUIPanel";
    public const string ClimbRankingPanel = "ClimbRankingPanel";

    //物品Tips界面
    public const string ITEMPOPTIPS = "ItemDetailTipsPanel";
    /// <summary>
    /// The key is "UICommonTipsPanel". It is not gated, so tips open whatever the unlock state.
    /// </summary>
    public const string UICommonTips = "UICommonTipsPanel";

    //灵石商店
    public const string MysteryShopPanel = "MysteryShopPanel";

    //UI帮助
    public const string UIHelpPanel = "UIHelpPanel";

    //退役
    public const string UIRetrievePanel = "RetrievePanel";
    public const string UIRetrieveResultPanel = "UIRetrieveResultPanel";

    //装备
    public const string UIEquipListPanel = "EquipListPanel";
    public const string EquipEnhanceAndRefiningPanel = "EquipEnhanceAndRefiningPanel";//装备强化和精炼面板
    /// <summary>
    /// Among the equipment keys only UIEquipListPanel is gated (function id 10). This key and the
    /// ones after it open freely.
    /// </summary>
    public const string UIEquipRecivePanel = "EquipRecivePanel";
    public const string UIEquipDetailPanel = "EquipDetailPanel";
    public const string UIEquipDetailEntityPanel = "EquipDetailEntityPanel";

    //喇叭
    public const string UIPlayerHornPanel = "UIPlayerHornPanel";
    public const string UISystemHornPanel = "UISystemHornPanel";

    //排行榜
    public const string UITotalRankPanel = "TotalRankingPanel";

    //vip
    public const string VipPanel = "VipPanel";

    //指点
    public const string ImpressPanel = "ImpressPanel";


    //签到
    public const string SignInPanel = "SignInPanel";

    //限时特惠
    public const string BettingPanel = "BettingPanel";

    //商店
    public const string UITotalShop = "TotalShop";
    /// <summary>
    /// UITotalShop is gated by id 28, but TreasureShop and the other shop keys here are not
    /// checked.
    /// </summary>
    public const string UITreasureShop = "TreasureShop";
    /// <summary>
    /// Same value as CompetitionShop in the competition region, so both names resolve to one cached
    /// panel.
    /// </summary>
    public const string UICompetitionShop = "CompetitionShop";
    public const string UIRouletteShop = "RouletteShop";

    #region 神兽
    //神兽
    public const string GodBeastPanel = "GodBeastPanel";
    /// <summary>
    /// 选择魂兽
    /// </summary>
    public const string ChooseBeastSoulPanel = "ChooseBeastSoulPanel";
    /// <summary>
    ///融合魂兽
    /// </summary>
    public const string CompoundBeastSoulPanel = "CompoundBeastSoulPanel";
    /// <summary>
    /// 魂兽详细信息
    /// </summary>
    public const string BeastSoulDetailPanel = "BeastSoulDetailPanel";

    /// <summary>
    /// 神兽详细信息
    /// </summary>
    public const string GodBeastDetailPanel = "GodBeastDetailPanel";

    public const string RoleGodBeastDetailPanel = "RoleGodBeastDetailPanel";
    #endregion

    //改名
    public const string RenamePanel = "RenamePanel";

    //物价兑换,服务器整点更新
    public const string UIPriceShopPanel = "PriceShopPanel";

    //成长基金
    public const string UIGrowthFundPanel = "GrowthFundPanel";

    //充值
    public static string UIRechargePanel
    {
        // A static property instead of a const, so it can't appear in case labels or other
        // constant expressions. Each read returns the same literal, and InitPanelFunction maps it
        // to function id 7.
        get
        {
            return "RechargePanel";
        }
    }

    //vip首冲活动
    public const string UIFirstRechargePanel = "FirstChargePanel";

    //vip月卡活动
    public const string UIMonthCardPanel = "MonthCardPanel";

    //开启新功能
    public const string OpenNewFunctionPanel = "OpenNewFunctionPanel";

    //新手引导界面
    public const string BeginnersGuidePanel = "BeginnersGuidePanel";

    //新手引导对话面板
    public const string DialoguePanel = "DialoguePanel";
    //新手引导冒泡对话面板
    public const string BubbleDialoguePanel = "BubbleDialoguePanel";

    public const string HeroSkillBook = "HeroSkillBook";

    //武将升级
    public const string CharacterDetailsInfoPanel = "CharacterDetailsInfoPanel";

    //武将升星
    public const string LevelUpNotePanel = "LevelUpNotepanel";
    //活动 
    public const string ActivityPanel = "ActivityPanel";

    //强制用户输入
    public const string ForceInputPanel = "ForceInputPanel";

    //CDK
    public const string CDKPanel = "CDKPanel";

    //游戏公告
    public const string Announcement = "Announcement";

    //游客登录界面
    public const string UILoginAndRegistpanel = "LoginAndRegistpanel";
    //找回密码
    public const string UIFindPasswordpanel = "FindPasswordpanel";
    //绑定账号
    public const string UIBindAccountRegistpanel = "BindAccountRegistpanel";

    //绑定账号界面
    public const string UIBindAccountPanel = "GuestBindNoticeInGame";

    /// <summary>
    /// 结算面板
    /// </summary>
    public const string UIDailyResultPanel = "DailyResultPanel";

    //重连界面
    public const string UIReconnectPanel = "ReconnectPanel";

    //是否退出
    public const string UIGameExit = "GameExitPanel";

    //日常任务
    public const string UIDailyTaskPanel = "DailyTaskPanel";
    /// <summary>
    /// Not in the function map, unlike UIDailyTaskPanel (id 38), so the box award panel opens
    /// without the unlock check.
    /// </summary>
    public const string DailyTaskBoxAwardPanel = "DailyTaskBoxAwardPanel";

    //游戏设置
    public const string UIGameSetting = "SetUpPanel";

    public const string StorytellingPanel = "StorytellingPanel";

    //强化
    public const string StrengthRaisePanel = "StrengthRaise";

    //换头像面板
    public const string ChangeIconPanel = "ChangeIconPanel";

    //运营界面
    public const string OperationActivityPanel = "OperationActivity";
    //运营每天的详细信息
    public const string OperationDayDetail = "OperationDayDetail";
    public const string OperationActiviyMulBuy = "OperationActiviyMulBuy";

    #region 工会系统
    /// <summary>
    /// The club main panel key is absent from both maps, so IsClubPanel returns false for it.
    /// </summary>
    public const string ClubMainUIPanel = "ClubMainUIPanel";
    /// <summary>
    /// 工会场景的主面板
    /// </summary>
    public const string SceneUIPanelClub = "SceneUIPanelClub";
    /// <summary>
    /// 加入工会界面
    /// </summary>
    public const string ClubAddUIPanel = "ClubAddUIPanel";
    /// <summary>
    /// 工会详细信息界面
    /// </summary>
    public const string ClubDetailInfoPanel = "ClubDetailInfoPanel";
    /// <summary>
    /// 工会信息界面
    /// </summary>
    public const string ClubInfoPanel = "ClubInfoPanel";
    /// <summary>
    /// 创建工会界面
    /// </summary>
    public const string ClubCreateUIPanel = "ClubCreateUIPanel";
    /// <summary>
    /// 工会重命名界面
    /// </summary>
    public const string ClubNamePanel = "ClubNamePanel";
    /// <summary>
    /// 工会加入设置界面
    /// </summary>
    public const string ClubJoinSettingPanel = "ClubJoinSettingPanel";
    /// <summary>
    /// 工会输入公告界面
    /// </summary>
    public const string ClubInputNoticePanel = "ClubInputNoticePanel";

    /// <summary>
    /// 神树摇一摇
    /// </summary>
    public const string ShakeDicePanel = "ShakeDicePanel";

    /// <summary>
    /// 神树商店
    /// </summary>
    public const string ShakeDiceShopPanel = "ShakeDiceShopPanel";
    /// <summary>
    /// 工会贡献界面
    /// </summary>
    public const string ClubContributePanel = "Clubcontribution";

    public const string ClubBoxRewardPanel = "ClubBoxRewardPanel";

    /// <summary>
    /// 工会商店界面
    /// </summary>
    public const string UIClubShopPanel = "ClubShop";
    /// <summary>
    /// 工会广告界面
    /// </summary>
    public const string UIAdPanel = "AdPanel";

    /// <summary>
    /// The value "ClubRoleOwnHeroPanel" differs from "RoleOwnHeroPanel", so this member view is
    /// cached apart from RankingOwnHeroPanel.
    /// </summary>
    public const string ClubMemberDetailInfoPanel = "ClubRoleOwnHeroPanel";

    /// <summary>
    /// 工会红包主面板
    /// </summary>
    public const string ClubRedPacket = "ClubRedPacket";

    /// <summary>
    /// 发红包选择面板
    /// </summary>
    public const string ClubRedPacketSendChoosePanel = "ClubRedPacketSendChoosePanel";
    /// <summary>
    /// 领取红包排行榜
    /// </summary>
    public const string ClubRPPickRankListPanel = "ClubRPPickRankListPanel";
    /// <summary>
    /// 领取红包排行榜
    /// </summary>
    public const string ClubRPPickTotalRankPanel = "ClubRPPickTotalRankPanel";
    /// <summary>
    /// 发送红包排行榜
    /// </summary>
    public const string ClubRPSendTotalRankPanel = "ClubRPSendTotalRankPanel";

    /// <summary>
    /// 选择挑战BOSS等级
    /// </summary>
    public const string ClubFBSelectedLevelPanel = "ClubFBSelectedLevelPanel";

    /// <summary>
    /// 工会入口界面
    /// </summary>
    public const string ClubFbEntrancePanel = "ClubFbEntrancePanel";

    /// <summary>
    /// 工会PVP比武界面
    /// </summary>
    public const string ClubFbPVPPanel = "ClubFbPVPPanel";

    /// <summary>
    /// 工会PVP阵容界面
    /// </summary>
    public const string ClubFbPvpLineUpPanel = "ClubFbPvpLineUpPanel";

    /// <summary>
    /// 帮派助战阵容界面
    /// </summary>
    public const string ClubFbHelpHeroPanel = "ClubFbHelpHeroPanel";

    /// <summary>
    /// 工会Boss排行榜界面
    /// </summary>
    public const string ClubFBRankPanel = "ClubFBRankPanel";

    /// <summary>
    /// 工会Boss结算界面
    /// </summary>
    public const string ClubFbResultPanel = "ClubFbResultPanel";
    #endregion
    //阵容界面
    public const string UITeamPanel = "TeamPanel";

    //伪充值界面
    public const string UITempRechargePanel = "UITempRechargePanel";

    //使用神符
    public const string UseHornPanel = "UseHornPanel";

    //定时限时强抽界面
    public const string LimitRecruitPanel = "limit_find_hero";

    //英灵碎片
    public const string UICommonlyFragmentPanel = "UICommonlyFragmentPanel";

    //拥有足够的钱和道具时开启功能界面
    public const string UIOpenFunctionPanel = "OpenFunctionPanel";

    //九州邀请
    public const string InviteActivePanel = "InviteActivePanel";

    /// <summary>
    /// 成长基金（分享）
    /// </summary>
    public const string UIShareFundPanel = "ShareFundPanel";

    /// <summary>
    /// 成长基金（分享点击链接后）
    /// </summary>
    public const string UIShareJumpPanel = "ShareJumpPanel";

    public const string UICommentPanel = "UICommentPanel";

    #region 帮派赛
    /// <summary>
    /// 帮派赛阵容
    /// </summary>
    public const string CompetitionLineUpPanel = "CompetitionLineUpPanel";
    /// <summary>
    /// 帮派赛主界面
    /// </summary>
    public const string CompetitionPanel = "CompetitionPanel";
    /// <summary>
    /// 帮派赛武将升级
    /// </summary>
    public const string CompetitionHeroUpPanel = "CompetitionHeroUpPanel";
    /// <summary>
    /// 帮派赛下注面板
    /// </summary>
    public const string CompetitionBetPanel = "CompetitionBetPanel";
    /// <summary>
    /// 帮派赛排行榜
    /// </summary>
    public const string CompetitionRankingPanel = "CompetitionRankingPanel";
    /// <summary>
    /// 帮派赛商店
    /// </summary>
    public const string CompetitionShop = "CompetitionShop";
    #endregion

    /// <summary>
    /// 对白界面
    /// </summary>
    public const string TalkPanel = "UITalkPanel";

    /// <summary>
    /// 战力界面
    /// </summary>
    public const string CompetitiveEntranceUIpanel = "CompetitiveEntranceUIpanel";

    #region 最强王者
    /// <summary>
    /// 排行榜
    /// </summary>
    public const string WarHighestRankingPanel = "WarHighestRankingPanel";

     /// <summary>
    /// 关卡
    /// </summary>
    public const string WarHighestPVEPanel = "WarHighestPveUIpanel";

     /// <summary>
    /// 最强王者挑战武将选择
    /// </summary>
    public const string WarHighestChoosePanel = "WarHighestChoosePanel";
    #endregion

    /// <summary>
    /// 工会头目排行
    /// </summary>
    public const string clubHeadRankPanel = "ClubHeadRankPanel";

    /// <summary>
    /// 玩家头像查看界面
    /// </summary>
    public const string ClubPlayerHeadViewPanel = "ClubPlayerHeadViewPanel";

    #region 法宝-新
    /// <summary>
    /// 强化突破
    /// </summary>
    public const string ArtifactStrengthPanel = "ArtifactStrongerAndAdvancePanel";
    /// <summary>
    /// 洗练
    /// </summary>
    public const string ArtifactRefinePanel = "ArtifactBaptizePanel";
    /// <summary>
    /// 法宝升级
    /// </summary>
    public const string ArtifactUpLevelPanel = "ArtifactStrongerAndAdvancePanel";
    /// <summary>
    /// 法宝背包
    /// </summary>
    public const string ArtifactBagPanel = "ArtifactBagPanel";
    /// <summary>
    /// 法宝详情
    /// </summary>
    public const string ArtifactDetailPanel = "ArtifactDetailsPanel";
    /// <summary>
    /// 传承
    /// </summary>
    public const string ArtifactInheritancePanel = "ArtifactInheritancePanel";
    /// <summary>
    /// 洗练预览
    /// </summary>
    public const string ArtifactBaptizePreviewPanel = "ArtifactBaptizePreviewPanel";
    /// <summary>
    /// 分解
    /// </summary>
    public const string ArtifactSplitResultPanel = "ArifactSplitResultPanel";
    /// <summary>
    /// 预览下一等级法宝
    /// </summary>
    public const string ArtifactPreviewNextArtifactPanel = "ArtifactPreviewNextArtifactPanel";
    /// <summary>
    /// 展示详细属性
    /// </summary>
    public const string ArtifactShowDetailPanel = "ArtifactShowDetailPanel";
    /// <summary>
    /// 突破成功界面
    /// </summary>
    public const string ArtifactAdvanceSuccessPanel = "UIArtifactAdvanceSuccessPanel";
    #endregion

    /// <summary>
    /// 局活动
    /// </summary>
    public const string JuheChoosePanel = "JuHePanel";

    /// <summary>
    /// 神兽转盘
    /// </summary>
    public const string RoulettePanel = "RoulettePanel";

    /// <summary>
    /// 领取红包界面
    /// </summary>
    public const string UIGetRedPacketPanel = "UIgetredpacket";

    /// <summary>
    /// 红包详细界面
    /// </summary>
    public const string UIRedPacketDetailPanel = "UIredpacketlist";

    /// <summary>
    /// 抢矿详细
    /// </summary>
    public const string GrabMineDetailPanel = "GrabMineDetailPanel";
    /// <summary>
    /// 抢矿信息
    /// </summary>
    public const string GrabMineMessagePanel = "GrabMineMessagePanel";
    /// <summary>
    /// 抢矿界面
    /// </summary>
    public const string GrabMinePanle = "GrabMinePanle";
    /// <summary>
    /// 抢矿设置时间
    /// </summary>
    public const string GrabMineSetTimePanel = "GrabMineSetTimePanel";
    /// <summary>
    /// 抢矿兑换
    /// </summary>
    public const string GrabMineShopPanel = "GrabMineShopPanel";

    /// <summary>
    /// 超值钜惠
    /// </summary>
    public const string BestSellPanel = "PreferentialRewardsPanel";
    /// <summary>
    /// 运营活动兑换
    /// </summary>
    public const string OperationActivityExchangePanel = "OperationActivityExchangePanel";

    #region 工会系统
    /// <summary>
    /// None of the keys in this second club region appear in either function map. Both gate checks
    /// pass them, and IsClubPanel returns false for them.
    /// </summary>
    public const string UIClubBossPanel = "ClubBossPanel";
    public const string UIClubCompetitiveEntranceUIpanel = "ClubCompetitiveEntranceUIpanel";
    public const string UIClubArenaLineUpPanel = "ClubArenaLineUpPanel";
    public const string UIClubBossClubRankingPanel = "ClubBossClubRankingPanel";
    public const string UIClubBossPlayerRankingPanel = "ClubBossPlayerRankingPanel";
    public const string UIClubBossResultPanel = "ClubBossResultPanel";
    //自己的武将列表
    public const string UIClubOwnHeroPanel = "RoleOwnHeroPanel";
    #endregion
}
