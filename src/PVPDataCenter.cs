/*
 * Holds the latest PVP battle message split into a left and a right side, together with the result
 * and the battle records, and starts the fitting battle scene from it. SetPvpBattleInfo fills
 * leftInfo, rightInfo, result and pvpBattleList, then picks a scene from Main's state;
 * RemoveAllDatas empties the hero and battle lists. GetEnemyHeroBeanByHeroKey reads rightInfo, so
 * it only finds heroes after SetPvpBattleInfo has run.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// One side of a battle as copied from the server message.
/// </summary>
public class PvpPlayerInfo
{
    public string name;
    public int level;
    public int image;
    public Pet godBeast;
    public List<HeroBean> heroBeanList = new List<HeroBean>();
}

/// <summary>
/// Pvp数据中心
/// </summary>
public class PvpDataCenter
{
    public static PvpPlayerInfo leftInfo = new PvpPlayerInfo();
    public static PvpPlayerInfo rightInfo = new PvpPlayerInfo();

    public static int result;//结果(0.失败 1.胜利)
    public static EmPVPType pvpType = EmPVPType.None;//(1.竞技场，4.战神赛，5.天梯赛，6.连胜挑战，7.六界之战，8.末世之战，9.登仙之战，10.国仇)
    public static List<PVPBattleInfo> pvpBattleList = new List<PVPBattleInfo>();
    public static string enemyName;
    public static int enemyLevel;
    public static int enemyImage;
    public static long enemyPower;
    public static int enemyRank;
    public static Pet myGodBeast;
    public static Pet enemyGodBeast;

    public static GC_Boss_battle_reward_Msg worldBossBattleResult = null;
    public static GC_Grab_Result_Msg pvpBattleResult = null;
    public static GC_CLUBBOSS_DARE_Msg clubBossBattleResult = null;
    public static void SetPvpBattleInfo(GC_PVP_Battle_Msg msg)
    {
        //战斗的结果
        result = msg.iswin;

        //左边信息
        if (!String.IsNullOrEmpty(msg.myName) && msg.myName.StartsWith("$"))
        {
            // A name starting with $ is a localization key: the $ is dropped and the rest looked
            // up; any other own name is used as sent.
            leftInfo.name = StormLocalization.Get(msg.myName.Substring(1));
        }
        else
        {
            leftInfo.name = msg.myName;
        }

        leftInfo.level = msg.myLv;
        leftInfo.image = msg.myImage;
        leftInfo.godBeast = msg.myGodBeast;
        // The message's own list is stored, not a copy, so RemoveAllDatas clearing heroBeanList
        // also empties that message's list.
        leftInfo.heroBeanList = msg.myHeroList;

        //右边信息
        if (!String.IsNullOrEmpty(msg.enemyName) && msg.enemyName.StartsWith("$"))
        {
            rightInfo.name = StormLocalization.Get(msg.enemyName.Substring(1));
        }
        else
        {
            // An enemy name without $ is still passed whole to StormLocalization.Get, unlike the
            // left side.
            rightInfo.name = StormLocalization.Get(msg.enemyName);
        }

        rightInfo.level = msg.enemyLv;
        rightInfo.image = msg.enemyImage;
        rightInfo.godBeast = msg.enemyGodBeast;
        rightInfo.heroBeanList = msg.enemyHeroList;

        //战斗录像
        pvpBattleList = msg.battleInfoList;

        // In the tower with pvpSkipPlay set, the data is stored but no scene starts.
        if (Main.IsInTower() && Main.pvpSkipPlay)
        {
            return;
        }

        if (Main.IsInClub() || Main.IsInClubBattle())
        {
            // Inside a club, a stored clubBossBattleResult selects the normal PVP battle scene;
            // otherwise the club PVP scene starts.
            if (clubBossBattleResult != null)
            {
                Main.StartPvpBattleScene();
            }
            else
            {
                Main.StartClubPVPScene();
            }
        }
        else
        {
            Main.StartPvpBattleScene();
        }

    }

    /// <summary>
    /// 清除数据
    /// </summary>
    public static void RemoveAllDatas()
    {
        leftInfo.heroBeanList.Clear();
        rightInfo.heroBeanList.Clear();
        pvpBattleList.Clear();
        DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.PVP_SHOW_ROLE_HERO);
    }



    /// <summary>
    /// 展示主角武将信息
    /// </summary>
    /// <param name="msg"></param>
    public static void ShowRoleHero(GC_Show_RoleHero_Msg msg)
    {
        DynamicDataCenter.ReceiveData(EmDataType.PVP_SHOW_ROLE_HERO,new object[]{msg});
    }


    //查找对方的武将谁
    public static HeroBean GetEnemyHeroBeanByHeroKey(long tempHeroID) {
        // Returns a new empty HeroBean, never null, when no enemy hero's heroId equals the key;
        // otherwise the first match.
        HeroBean tempBean = new HeroBean();
        for (int i = 0; i < rightInfo.heroBeanList.Count; i++) {
            if (rightInfo.heroBeanList[i].heroId == tempHeroID) {
                tempBean = rightInfo.heroBeanList[i];
                break;
            }
        }
        return tempBean;
    }
}
