/// <summary>
/// Holds integer IDs for task types, where 0 means none. The values run from 1 to 23 and then 25,
/// with no 24. These are plain constants, so any stored or sent value must match them exactly.
/// </summary>
public class TaskTypeDefine
{
	public const int NULL = 0;

	public const int HUMAN_LEVEL_UP = 1;

	public const int SKILL_LEVEL_UP = 2;

	public const int ENHANCE_EQUIP = 3;

	public const int ATTACK_ARENA = 4;

	public const int FINISH_PETPUB = 5;

	public const int FINISH_MISSION = 6;

	public const int FIND_NPC = 7;

	public const int ROLE_NAME = 8;

	public const int FINISH_CUTPET = 9;

	public const int FINISH_MISSION_HOOK = 10;

	public const int FINISH_HAS_PET = 11;

	public const int FINISH_PET_TOARRAY = 12;

	public const int FINISH_MONEY_TREE = 13;

	public const int FINISH_LOOK_MAIL = 14;

	public const int FINISH_MISSION_ALL = 15;

	public const int FINISH_MISSION_ONCE = 16;

	public const int FINISH_MISSION_TYPE = 17;

	public const int FINISH_MISSION_HOOK_TYPE = 18;

	public const int GEM_LEVEL_UP = 19;

	public const int GODEQUIP_UPLEVEL = 20;

	public const int ATTACK_ARENA_WIN = 21;

	public const int OFFLINE_TEAM_MISSION = 22;

	public const int PET_LEVEL_UP = 23;

	public const int FINISH_PET_UP_STAR = 25;
}
