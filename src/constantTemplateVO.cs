/*
 * Holds a single serializable record of game-wide settings. Every field is an int except
 * worldBossOpenTime, which is a string. The class has no methods, so nothing checks ranges or
 * relations between fields, such as min against max or open against close hours. Any value a
 * source leaves unset reads as 0.
 */
using System;

[Serializable]
public class constantTemplateVO
{
	public int id;

	public int time;

	public int angle;

	public int frameRate;

	public int chance;

	public int critChance;

	public int dodge;

	public int parryChance;

	public int blockValue;

	public int parabola;

	public int ejection;

	public int lightningChain;

	public int rangeAtkNumHeight;

	public int angularVelocity;

	public int loseLvCoe;

	public int loseAdjCoe;

	public int attackAnger;

	public int hitAnger;

	/// <summary>
	/// two through six form one named run of ints, and seven appears far below in the same style,
	/// so they are not contiguous.
	/// </summary>
	public int two;

	public int three;

	public int four;

	public int five;

	public int six;

	public int heroEnd;

	public int playerEnd;

	public int heroBreach;

	public int refiningLimit;

	public int upperLimit;

	public int mianzhan1;

	public int mianzhan2;

	public int energyConsumption;

	public int promotion;

	public int dailyInstanceConsume;

	public int resolve;

	public int bagCap;

	public int lowExp;

	public int highExp;

	public int worldBoss;

	public int rankingList;

	public int vip;

	public int eliteBattle;

	public int pvpSp;

	public int mammon;

	public int firstRecharge;

	/// <summary>
	/// greenHeroGrowUp and blueHeroGrowUp go with the greenHeroID, blueHeroID and two purpleHeroID
	/// fields declared further down.
	/// </summary>
	public int greenHeroGrowUp;

	public int blueHeroGrowUp;

	public int strengthInterval;

	public int mpMax;

	/// <summary>
	/// Each pretermission field holds one int per equipment slot, and pretermissionArtifact is
	/// declared separately further down.
	/// </summary>
	public int pretermissionWeapon;

	public int pretermissionHeadpiece;

	public int pretermissionCuirass;

	public int pretermissionShoes;

	public int pretermissionTrump;

	public int pretermissionphylactery;

	public int unbreak;

	public int unbreakDam;

	public int lvupbanlevel;

	public int hornbanlevel;

	public int physicalRecoverTime;

	public int energyRecoverTime;

	public int ornamentsprojectlimit;

	public int initroleicon;

	public int grapMaxLevel;

	public int goalHero;

	public int goalHeroDialogue;

	/// <summary>
	/// This is the only string in the class, separate from the int worldBossOpenTimeHour and
	/// worldBossCloseTimeHour below. Nothing here keeps the string and the hour fields consistent.
	/// </summary>
	public string worldBossOpenTime;

	public int commonTime;

	public int goalHeroLevel;

	public int highHurple;

	public int mammonNum;

	/// <summary>
	/// growthFundBase, Min and Max are three independent ints. Nothing ensures Min is at most Max.
	/// </summary>
	public int growthFundBase;

	public int growthFundMin;

	public int growthFundMax;

	public int worldBossBattleCount;

	public int worldBossKillgift;

	public int greenHeroID;

	public int blueHeroID;

	public int purpleHeroID1;

	public int purpleHeroID2;

	public int onSaleShopTime;

	public int arenaBaseSpace;

	public int arenaWaveSpace;

	public int worldoutid;

	public int worldoutmax;

	public int worldoutdatacount;

	public int arenaRank;

	public int bluerefiningLimit;

	public int useHornCount;

	public int ornamentobtain;

	/// <summary>
	/// Eight ratio ints follow, one for each combination of arena or ornament, win or lose, and exp
	/// or gold. They must be read by exact name, since the names differ only in those words.
	/// </summary>
	public int arenawinexpratio;

	public int arenawingoldratio;

	public int arenaloseexpratio;

	public int arenalosegoldratio;

	public int ornamentwinexpratio;

	public int ornamentwingoldratio;

	public int ornamentloseexpratio;

	public int ornamentlosegoldratio;

	public int hornintervaltime;

	public int hornrequesttime;

	public int hornloginrequesttime;

	public int notificationavoidbegintime;

	public int notificationavoidendtime;

	public int hornpanelintervaltime;

	public int sendmsgtimeGap;

	public int emailcount;

	public int hardBattle;

	public int limitpubpoint;

	/// <summary>
	/// The Star1 to Star3 suffixes index three parallel values, as do eliteBattleTimeStar1 to 3
	/// further down.
	/// </summary>
	public int hardBattleAidNumStar1;

	public int hardBattleAidNumStar2;

	public int hardBattleAidNumStar3;

	public int towerSpeedThreeVIP;

	public int towerSpeedThreeLevel;

	public int limitpubhero;

	public int bindAccountRoleLev;

	public int worldbossbufftime;

	public int ornamentExp3;

	public int ornamentExp4;

	public int mailpvpnum;

	public int seven;

	public int mysticalLayer;

	public int impress5;

	public int invitegift;

	/// <summary>
	/// The fields ending in correct, up to fightpowercorrect2, are independent int adjustments. The
	/// class does not apply them.
	/// </summary>
	public int atkcorrect;

	public int pdefcorrect;

	public int mdefcorrect;

	public int hpdefcorrect;

	public int critcorrect;

	public int tenacitycorrect;

	public int hitcorrect;

	public int dodgecorrect;

	public int damcorrect;

	public int undamcorrect;

	public int damupcorrect;

	public int damdowncorrect;

	public int fightpowercorrect;

	public int blockcorrect;

	public int stormcorrect;

	public int fightpowercorrect2;

	public int godherotime;

	public int godherogametime;

	public int godherochangetime;

	public int godheroicon;

	public int energyCode;

	public int eliteBattleTimeStar1;

	public int eliteBattleTimeStar2;

	public int eliteBattleTimeStar3;

	public int cluboutmax;

	public int cluboutdatacount;

	public int warhighest_type2_score;

	public int warhighest_type3_score;

	public int clubHornCount;

	public int hornLengthMax;

	/// <summary>
	/// diceHavetodonemin and diceHavetodonemax, and later mustbevaluemin and mustbevaluemax, are
	/// min and max pairs with no ordering check.
	/// </summary>
	public int diceHavetodonemin;

	public int diceHavetodonemax;

	public int artifactenhanceitemid;

	public int artifactenhanceitemcost;

	public int mailtime;

	public int artifactsuccinctitemid;

	public int artifactenhancereturn;

	public int artifactsuccinctreturn;

	public int mustbevaluemin;

	public int mustbevaluemax;

	public int artifactfastenhancereturn;

	public int artifactsuccinctprompt;

	public int artifactback;

	public int artifactbluehero;

	/// <summary>
	/// Open and close hours are plain ints, and nothing keeps close after open. The clubBoss pair
	/// further down follows the same pattern.
	/// </summary>
	public int worldBossOpenTimeHour;

	public int worldBossCloseTimeHour;

	/// <summary>
	/// This pair declares max before min. Code must read each by name, not by position.
	/// </summary>
	public int damagereductionratemax;

	public int damagereductionratemin;

	public int pretermissionArtifact;

	public int chargefeetime;

	public int chargefeeintervaltime;

	public int allservicerecordmaxnum;

	public int personalrecordmaxnum;

	public int warhighest_basescore;

	public int freetalknum;

	public int commentLevel;

	public int unittime;

	public int helpvalue;

	public int helpproduce;

	public int mymailmaxnum;

	public int allmailmaxnum;

	public int clubBossOpenTimeHour;

	public int clubBossCloseTimeHour;

	public int clubBossBattleCount;

	public int clubBossBuyCount;

	public int clubBossDamage;

	public int clubBossDamagePercent;

	/// <summary>
	/// clubBossRewardExploitMin and clubBossRewardExploitMax are another unchecked min and max
	/// pair.
	/// </summary>
	public int clubBossRewardExploitMin;

	public int clubBossRewardExploitMax;

	public int clubBossRankNum;

	public int monthCardBuyNum;

	public int warhighest_monsterscore;

	/// <summary>
	/// The three name limits at the end are plain ints, with no floor or ceiling set here.
	/// </summary>
	public int player_name_max;

	public int club_name_max;

	public int club_name_symbol_max;
}
