/*
 * Static caches for a weekly challenge mode: the level list, rank and score, waves and hero
 * positions per level, hero lists built from templates per level, and the last war-end message.
 * Setters store server data and notify DynamicDataCenter with an EmDataType, and getters return
 * null on a miss. SetCurWeekonlist must run before GetHerolist or GetHeroBean can return anything
 * for a level. RemoveAllDatas leaves warLevelHeroPostMap, levelHeroDict, curEnterLevelID and
 * curEnterWaveData as they are.
 */
using System;
using System.Collections.Generic;
using System.Linq;

public class WarhighestDataCenter
{
    /// <summary>
    /// SetCurWeekonlist replaces this by reference. RemoveAllDatas then clears it in place, which
    /// also empties the list the caller passed.
    /// </summary>
    private static List<WarhighestBean> warhighestList = new List<WarhighestBean>();

    public static List<WarhighestRankBean> warhighestRankList = new List<WarhighestRankBean>();

    public static int rank = 0;

    public static int totalScore = 0;

    public static bool isInwarhighestBattle = false;

    public static int curEnterLevelID = 0;  //进入的offer的ID
    public static WarhighestWaveBean curEnterWaveData = null; //进入的当前波次的数据

    private static Dictionary<int, List<WarhighestWaveBean>> warWaveinfoMap = new Dictionary<int, List<WarhighestWaveBean>>(); //缓存服务器的波次数据

    private static Dictionary<int, List<HeroXYInfo>> warLevelHeroPostMap = new Dictionary<int, List<HeroXYInfo>>();//服务器传过来的 英雄坐标数据

    /// <summary>
    /// Hero lists per levelId, which SetHerolist builds from each level's heroId pool template.
    /// </summary>
    public static Dictionary<int, List<HeroAttributeBean>> levelHeroDict = new Dictionary<int, List<HeroAttributeBean>>();

    public static GC_War_End_Msg warEndmsg = null;  //缓存的战斗结算消息

    //获取某一周的可挑战关卡；
    public static void SetCurWeekonlist(List<WarhighestBean> warList)
    {
        // The caller's list is kept as is, and each level's hero list is rebuilt before listeners
        // are notified.
        warhighestList = warList;

        foreach (WarhighestBean bean in warList)
        {
            SetHerolist(bean.levelId, bean.heroId);
        }
        DynamicDataCenter.ReceiveData(EmDataType.WarHighestLevelDataList);
    }

    //按levelindex获取关卡信息
    public static WarhighestBean GetWarhighestLevelDataByIndex(int levelIndex)
    {
        // Only the upper bound is checked. A negative index reaches the list indexer, which
        // throws.
        if (levelIndex < warhighestList.Count)
        {
            return warhighestList[levelIndex];
        }
        return null;
    }

    public static WarhighestBean GetWarhighestLevelDataByLevelID(int levelID)
    {
        for (int i = 0; i < warhighestList.Count; i++)
        {
            if (warhighestList[i].levelId == levelID)
            {
                return warhighestList[i];
            }
        }
        return null;
    }

    //获取某个offer小关卡的小小关卡的数据
    public static List<HeroXYInfo> GetHeroXYinfo(int levelID)
    {
        if (warLevelHeroPostMap.ContainsKey(levelID))
        {
            return warLevelHeroPostMap[levelID];
        }
        return null;
    }

    //更新当前关卡小关卡的所有波次信息；
    public static void UpdateWarhighestWaveList(GC_WarHighest_Wave_Msg msg)
    {
        // Both maps are overwritten per levelId, so a later message for the same level replaces
        // its waves and positions instead of merging them.
        if (warWaveinfoMap.ContainsKey(msg.levelId))
        {
            warWaveinfoMap[msg.levelId] = msg.warhighestWaveList;
        }
        else
        {
            warWaveinfoMap.Add(msg.levelId, msg.warhighestWaveList);
        }

        if (warLevelHeroPostMap.ContainsKey(msg.levelId))
        {
            warLevelHeroPostMap[msg.levelId] = msg.heroXYInfoList;
        }
        else
        {
            warLevelHeroPostMap.Add(msg.levelId, msg.heroXYInfoList);
        }

        DynamicDataCenter.ReceiveData(EmDataType.WarHighestWaveDataList);
    }

    //更新当前关卡小关卡的小小关卡的波次数据
    public static void UpdateWarhighestWaveData(GC_WarHighest_Wave_Update_Msg msg)
    {
        // Each updated wave replaces every cached wave with the same waveId across all levels, not
        // just one level.
        for (int i = 0; i < msg.warhighestWave.Count; i++)
        {
            foreach (var item in warWaveinfoMap.Values)
            {
                if (item.Count > 0)
                {
                    for (int j = 0; j < item.Count; j++)
                    {
                        if (item[j].waveId == msg.warhighestWave[i].waveId)
                        {
                            item[j] = msg.warhighestWave[i];
                        }
                    }
                }
            }
        }
        //通知刷新
        DynamicDataCenter.ReceiveData(EmDataType.WarHighestWaveDataList);
    }

    //设置战斗排名的数据
    public static void SetWarhighestRankList(List<WarhighestRankBean> warhighestRank)
    {
        // The list is stored by reference, and RemoveAllDatas clears it in place.
        warhighestRankList = warhighestRank;
        DynamicDataCenter.ReceiveData(EmDataType.WarHighestRankInfo);
    }

    public static void SetMyRank(int myRank)
    {
        rank = myRank;
        DynamicDataCenter.ReceiveData(EmDataType.WarHighestMyRank);
    }

    public static void SetMyTotalScore(int myScore)
    {
        totalScore = myScore;
        DynamicDataCenter.ReceiveData(EmDataType.WarHighestMyScore);
    }

    public static List<WarhighestBean> GetCurweekend()
    {
        // When no level data has arrived, seven placeholder beans are appended to warhighestList
        // itself, with bossId 1 to 7 and isOpen 0,1,0,1,0,1,0. They stay there until
        // SetCurWeekonlist replaces the list.
        if (warhighestList.Count == 0)
        {
            UnityEngine.Debug.Log("Create debug data");
            for (int i = 0; i < 7; i++)
            {
                WarhighestBean bean = new WarhighestBean();
                bean.bossId = i + 1;
                bean.isOpen = i & 1;
                warhighestList.Add(bean);
            }
        }

        return warhighestList;
    }

    //获取当前大关卡的小关卡列表
    public static List<WarhighestWaveBean> GetCurLevelWaveInfo(int levelID)
    {
        if (warWaveinfoMap.ContainsKey(levelID))
        {
            return warWaveinfoMap[levelID];
        }
        return null;
    }

    private static void SetHerolist(int levelID, int heropoolID)
    {
        List<HeroAttributeBean> heroList = new List<HeroAttributeBean>();
        // Without a template, an empty list is still stored for the level. Otherwise eight heroes
        // are added, each with key set to its template hero id, which GetHeroBean matches against
        // rolekey.
        WarhighestHeroIDTemplateVO vo = WarhighestHeroIDTemplateVODataCenter.GetTemplateVO(heropoolID);
        if (vo != null)
        {
			HeroAttributeBean heroBean1 = GuideHeroDatas.CreateHeroAttributeBeanFromTemplate (vo.heroID1);
			heroBean1.key = vo.heroID1;
			heroList.Add (heroBean1);
			HeroAttributeBean heroBean2 = GuideHeroDatas.CreateHeroAttributeBeanFromTemplate (vo.heroID2);
			heroBean2.key = vo.heroID2;
			heroList.Add (heroBean2);
			HeroAttributeBean heroBean3 = GuideHeroDatas.CreateHeroAttributeBeanFromTemplate (vo.heroID3);
			heroBean3.key = vo.heroID3;
			heroList.Add (heroBean3);
			HeroAttributeBean heroBean4 = GuideHeroDatas.CreateHeroAttributeBeanFromTemplate (vo.heroID4);
			heroBean4.key = vo.heroID4;
			heroList.Add (heroBean4);
			HeroAttributeBean heroBean5 = GuideHeroDatas.CreateHeroAttributeBeanFromTemplate (vo.heroID5);
			heroBean5.key = vo.heroID5;
			heroList.Add (heroBean5);
			HeroAttributeBean heroBean6 = GuideHeroDatas.CreateHeroAttributeBeanFromTemplate (vo.heroID6);
			heroBean6.key = vo.heroID6;
			heroList.Add (heroBean6);
			HeroAttributeBean heroBean7 = GuideHeroDatas.CreateHeroAttributeBeanFromTemplate (vo.heroID7);
			heroBean7.key = vo.heroID7;
			heroList.Add (heroBean7);
			HeroAttributeBean heroBean8 = GuideHeroDatas.CreateHeroAttributeBeanFromTemplate (vo.heroID8);
			heroBean8.key = vo.heroID8;
			heroList.Add (heroBean8);
        }

        if (levelHeroDict.ContainsKey(levelID))
        {
            levelHeroDict[levelID] = heroList;
        }
        else
        {
            levelHeroDict.Add(levelID, heroList);
        }
    }

    public static HeroAttributeBean GetHeroBean(Int64 rolekey, int levelID)
    {
        // Linear search by key. It returns null when the level has no list or no hero key matches.
        List<HeroAttributeBean> heroList = GetHerolist(levelID);
        if (heroList != null && heroList.Count > 0)
        {
            for (int i = 0; i < heroList.Count; i++)
            {
                if (heroList[i].key == rolekey)
                {
                    return heroList[i];
                }
            }
        }
        return null;
    }

    public static List<HeroAttributeBean> GetHerolist(int levelID)
    {
        if (levelHeroDict.ContainsKey(levelID))
        {
            return levelHeroDict[levelID];
        }
        return null;
    }

    public static void ReceiveWarEnd(GC_War_End_Msg msg)
    {
        warEndmsg = msg;
        // The message is cached in every case, but the result panel opens only while
        // Main.IsInWarHighestPveBattle() is true.
        if (Main.IsInWarHighestPveBattle())
        {
			UIPanelManagerBattle.GetInstance().OpenPanel("FbJieSuanUIpanel",warEndmsg);
        }
    }
	
	
	public static void RemoveAllDatas(){
		// Resets the lists, rank, score, battle flag, wave cache and war-end message, and drops
		// the related data and callbacks in DynamicDataCenter.
		warhighestList.Clear();
		warhighestRankList.Clear();
		rank = 0;
		totalScore = 0;
		isInwarhighestBattle = false;
		warWaveinfoMap.Clear();
		warEndmsg = null;
		DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.WarHighestRankInfo);
		DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.WarHighestMyRank);
		DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.WarHighestMyScore);
		DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.WarHighestLevelDataList);
		DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.WarHighestWaveDataList);
	}
}
