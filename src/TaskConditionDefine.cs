/// <summary>
/// Holds integer IDs for task condition types. The values are plain constants with gaps; for
/// example, numbering jumps from 2 to 15. Code that compares condition IDs must use these exact
/// numbers, so any change alters which condition an ID matches.
/// </summary>
public class TaskConditionDefine
{
	public const int TASK_CLEARBATTLE_FIXID = 1;

	public const int TASK_CLEARBATTLE_TIMES = 2;

	public const int TASK_GET_HERO_TRAITLV = 15;

	public const int TASK_ROLE_LVEVL = 16;

	public const int TASK_SNATCH_CHIP_NUM = 17;

	public const int TASK_ARENA_NUM = 18;

	public const int TASK_ARENA_RANK = 19;

	public const int TASK_ORNAMENT_STRENG = 20;

	public const int TASK_PUMPING_EQUIPMENT = 21;

	public const int TASK_PUMPING_HERO = 22;

	public const int TASK_CHANGE_EQUIPMENT = 23;

	public const int TASK_MYSTERIOUS_SHOP = 24;

	public const int TASK_HERO_LV = 25;

	public const int TASK_EQUIPMENT_LV = 26;

	public const int TASK_HERO_STAR = 27;

	public const int TASK_HERO_ORANGE_STAR = 28;

	public const int TASK_PUMPING_1 = 29;

	public const int TASK_PUMPING_2 = 30;

	public const int TASK_ORNAMENT_GRAB = 31;

	public const int TASK_PUMPING = 32;

	public const int TASK_GIVEN_HERO_STAR = 33;
}
