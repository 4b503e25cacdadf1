/// <summary>
/// None is -1 so NORMAL starts at 0.
/// </summary>
public enum EBattleGameMode{
	None = -1,  
	NORMAL ,            // 0 普通副本
	DAILY_KILL,        	// 1 杀杻模式
	DAILY_BOSS,       	// 2
	DAILY_NPC,       	// 3
	PVP,            // 4 PVP
    NPC,        // 5 NPC模式
	STAR_TIME,  // 6 星耀时刻
}
