/// <summary>
/// Game enumerations in which every member has an explicit integer value, so each name keeps its
/// number if members are added or reordered. Several enums start at 1, which leaves 0 (the value of
/// any uninitialised enum field) without a name. Others reserve 0 or -1 for a None state. Some
/// value sequences are sparse, and one enum reuses numbers under different names.
/// </summary>
public enum EmVipPriVilege
{
	/// <summary>
	/// None is -1, so default(EmVipPriVilege), which is 0, equals StrengthEnergyBuyTimes rather
	/// than None.
	/// </summary>
	None = -1,
	StrengthEnergyBuyTimes = 0,
	DailyInstanceChallengeTimes = 1,
	DailyInstanceChallengeBuyTimes = 2,
	MesteryShopRefreshTimes = 3,
	NormalInsanceResetTimes = 4,
	EliteInstanceResetTimes = 5,
	EliteInstanceBuyTimes = 6,
	ImpressPlayTimes = 7,
	NightmareInstanceResetTimes = 8,
	NightmareInstanceBuyTimes = 9,
	WorldOutItemBuyTimes = 10,
}

/// <summary>
/// Values jump from 24 to 30, from 33 to 36 and from 50 to 100. Numbers inside those gaps belong to
/// no member, so casting one gives an unnamed value.
/// </summary>
public enum EventTypeDefine
{
	Login = 0,
	EnterCity = 1,
	EnterBattleField = 2,
	ClearBattleField = 3,
	ReciveTask = 4,
	CompleteTask = 5,
	OpenNewFunction = 6,
	BOSSHp_Half = 7,
	ComeWithBOSS = 8,
	CanComleteTask = 9,
	LevelUp = 10,
	JEWEL_INLAY = 11,
	JEWEL_UPDATA = 12,
	EQUIP_LVUP = 13,
	EQUIP_QualityUp = 14,
	PET_INARM = 15,
	PET_XILIAN = 16,
	PET_GET = 17,
	AVATARCHANGE = 18,
	Skill_LeveUp = 19,
	Mail_GetAward = 20,
	Friend_AddFriend = 21,
	BattleField_Hook = 22,
	World_Boss_Detail = 23,
	PET_LEVELUP = 24,
	GuideCurrentDone = 30,
	GuideCurrentFinish = 31,
	GuideTargetClicked = 32,
	GuideShowPicClicked = 33,
	OnStoryMode = 36,
	OnArriveNPC = 37,
	OnOpenPanel = 38,
	OnClosePanel = 39,
	OnBeginTalkWithNPC = 40,
	OnStartLevel = 41,
	LeaveCity = 42,
	OnHumanDataReceive = 43,
	OnPanelRefreshDone = 44,
	OnShowNewFuncEff = 45,
	OnShowHook = 46,
	OnSelectOffLinePlayer = 47,
	OnTaskDataReceive = 48,
	OnFuncListReceive = 49,
	ControlAppear = 50,
	PET_Advance = 100,
	PET_Decompose = 101,
	PET_Composition = 102,
	PET_Relive = 103,
	GetMoneyNow = 104,
	BattleWin = 105,
	BattleLose = 106,
	LookForOne = 107,
	LookForTen = 108,
	BuySomeItem = 109,
	PlayerRevive = 110,
}

public enum ExchangeType
{
	Essence = 0,
	ClubContribute = 1,
}

public enum FBWaveOpenState
{
	CLOSE = 0,
	OPEN = 1,
	NEW = 2,
}

/// <summary>
/// Numbering starts at 1, so an uninitialised field (0) holds no named path type.
/// </summary>
public enum FlightPathType
{
	Instant = 1,
	Line = 2,
	Arc = 3,
	Parabola = 4,
}

public enum GameGraphicsType
{
	HIGH = 0,
	LOW = 1,
}

public enum GameServerStatus
{
	CLOSE = 0,
	NORMAL = 1,
}

public enum GameServerTag
{
	CREATED = 0,
	NEW = 1,
	HOT = 2,
}

public enum GameState
{
	GS_NONE = 0,
	GS_LOGIN = 1,
	GS_CITY = 2,
	GS_BATTLE_PVE = 3,
	GS_BATTLE_PVP = 4,
	GS_ARENA = 5,
	GS_TOWER = 6,
	GS_ORNAMENT = 7,
	GS_LEVELMAP = 8,
	GS_CLUB = 9,
	GS_CLUB_BATTLE = 10,
	GS_CLUB_PVE = 11,
	GS_CLUB_PVP = 12,
	GS_CLUB_BOSS = 13,
	GS_WARHIGHEST = 14,
	GS_WARHIGHEST_PVE = 15,
	GS_MASS_PVP = 16,
}

public enum ImageNumAnchor
{
	Left = 0,
	Center = 1,
	Right = 2,
}

/// <summary>
/// Values rise with declaration order from Begin 0 to End 6, so relational comparisons between
/// stages follow that sequence.
/// </summary>
public enum KnockoutState
{
	Begin = 0,
	Audition = 1,
	Top8 = 2,
	Top4 = 3,
	Semifinals = 4,
	finals = 5,
	End = 6,
}

public enum LoadAssetType
{
	Resource = 0,
	Sound = 1,
	Level = 2,
}

public enum LoginState
{
	LS_NONE = 0,
	LS_CHOOSE_LOGIN_TYPE = 1,
	LS_LOGIN_SUCCESS = 2,
	LS_CHOOSE_SERVER = 3,
	LS_USER_AGREENMENT = 4,
	LS_USER_NOTICE = 5,
	LS_NEW_LOGIN_REGIST = 6,
	LS_NEW_REGIST = 7,
	LS_FIND_PASSWORD = 8,
	LS_SWITCH_USER = 9,
	LS_END = 10,
}

public enum NoticeType
{
	NORMAL = 0,
	HOT = 1,
	END = 2,
	/// <summary>
	/// PLAYER_NOTICE and SYSTEM_NOTICE reuse the values of HOT (1) and END (2). Each pair compares
	/// equal, and converting 1 or 2 to a string may yield either name.
	/// </summary>
	PLAYER_NOTICE = 1,
	SYSTEM_NOTICE = 2,
	SYSTEM_REDPACket_NOTICE = 3,
}

public enum OperationStatusType
{
	None = 0,
	Hot = 1,
	ChaoZhi = 2,
	XianShi = 3,
}

/// <summary>
/// DISABLE is 0, so a default-initialised PushMessageStatus is DISABLE even though ENABLE is
/// declared first.
/// </summary>
public enum PushMessageStatus
{
	ENABLE = 1,
	DISABLE = 0,
}

public enum QianTongAniType
{
	DaiJi01 = 0,
	YaoDong01 = 1,
}

public enum RecruitPreviewType
{
	LowType = 1,
	HighType = 2,
}

/// <summary>
/// Names ending in One have the values 1, 2 and 5, and names ending in Ten have 3, 4 and 6, so no
/// single value range selects either group.
/// </summary>
public enum RecruitType
{
	RecruitUesItemOne = 1,
	RecruitUseDiamondOne = 2,
	RecruitUseDiamondTen = 3,
	RecruitUseItemTen = 4,
	RecruitLimitOne = 5,
	RecruitLimitTen = 6,
}

/// <summary>
/// Values 1 to 12 form three groups of four (AI, player, either, both), covering presence, casting
/// and death; 13 stands alone.
/// </summary>
public enum SceneInteractiveTriggerConditions
{
	OnHaveAI = 1,
	OnHavePlayer = 2,
	OnHaveAIOrPlayer = 3,
	OnHaveAIAndPlayer = 4,
	OnHaveAICastMagic = 5,
	OnHavePlayerCastMagic = 6,
	OnHaveAIOrPlayerCastMagic = 7,
	OnHaveAIAndPlayerCastMagic = 8,
	OnHaveAIDead = 9,
	OnHavePlayerDead = 10,
	OnHaveAIOrPlayerDead = 11,
	OnHaveAIAndPlayerDead = 12,
	OnPlayerCastSelfSkill = 13,
}

public enum ShakeType
{
	None = 0,
	UpDown = 1,
	DownUp = 2,
	LeftRight = 3,
	RightLeft = 4,
	Round = 5,
}

public enum ShareStatu
{
	UNREACH = 0,
	SHARE = 1,
	REWARD = 2,
	GAIN = 3,
}

public enum ShopLimitType
{
	NoLimit = 1,
	ForeverLimit = 2,
	DayLimit = 3,
	WeekLimit = 4,
}

/// <summary>
/// As with PushMessageStatus, the zero default here is NOSHOW.
/// </summary>
public enum ShowBattleNumberType
{
	SHOW = 1,
	NOSHOW = 0,
}

public enum SkillAddEffectPoint
{
	TargetHpPercent = 1,
	TargetBuff = 2,
	MyHpPercent = 3,
	MyBuff = 4,
}

/// <summary>
/// Runs from 1 to 14 with no gaps; 0 is unassigned.
/// </summary>
public enum SkillEffectPoint
{
	Damage = 1,
	Cure = 2,
	Vampire = 3,
	Counterattack = 4,
	Summon = 5,
	GroundDamage = 6,
	Buff = 7,
	Aura = 8,
	ChangeId = 9,
	GroundCure = 10,
	Revive = 11,
	Taunt = 12,
	SummonShadow = 13,
	PercentDamage = 14,
}

public enum SkillRangeCenter
{
	mine = 1,
	worldPoint = 2,
	target = 3,
	enemyPath = 4,
}

public enum SkillRangeType
{
	Circle = 1,
	Sector = 2,
	Rectangle = 3,
}

public enum SkillSpecialEffect
{
	None = 0,
	Bounce = 1,
	ChainLightning = 2,
	MultiShot = 3,
	Penetrate = 4,
	ChainHeal = 5,
	Follow = 6,
	Ground = 7,
}

/// <summary>
/// Values are sparse (0, 1, 2, 9, 10, 14, 15). Numbers between them, such as 3, match no named
/// member, and Enum.IsDefined returns false for them.
/// </summary>
public enum SkillTargetType
{
	NoTarget = 0,
	AllEnemy = 1,
	SpecificEnemy = 2,
	AllHero = 9,
	SpecificHero = 10,
	Mine = 14,
	Target = 15,
}

/// <summary>
/// Starts at 1 and skips 4, so neither 0 nor 4 names a condition.
/// </summary>
public enum SkillTriggerConditions
{
	OnAttack = 1,
	BeDodge = 2,
	OnDodge = 3,
	BeCrit = 5,
	BeParry = 6,
	OnParry = 7,
	BeHpPercent = 8,
	OnHppercent = 9,
	OnDie = 10,
	OnKill = 11,
	OnAttackCount = 12,
	OnPressSkill = 13,
	Always = 14,
	BeAttack = 15,
	OnSomeOneHpNotEnough = 16,
	BeAttackCount = 17,
	BeSkillAttack = 18,
	OnHit = 19,
	OnCastSkill = 20,
	OnPathPercent = 21,
	BeforeSkill = 22,
}

public enum SkillType
{
	Normal = 0,
	Active = 1,
	Passive = 2,
	Buff = 3,
}

public enum TerminalTypeEnum
{
	WEB = 1,
	IPAD = 2,
	IPHONE = 3,
	ANDDROID = 4,
	AND_GPLAY = 5,
	AND_KINDLE = 6,
}

public enum TowerState
{
	TowerNoHero = 0,
	TowerNoHeroSelect = 1,
	TowerHero = 2,
	TowerHeroSelect = 3,
}

public enum battleTipsType
{
	Damage = 1,
	Dodge = 2,
	Crit = 3,
	Block = 4,
	Cure = 5,
	CommonTimes = 6,
	Grave = 7,
	Skill = 8,
}
