/*
 * Acts as a static lookup layer over the game's configuration tables. InitDataMap walks the
 * GameObjects held by StaticDataCenterMgr._instance, picks a branch by each object's name, calls
 * Init on most table components and builds its own indexes: images by ID, battle waves per level
 * or per chapter, and cumulative card weights. The other static methods read those indexes or scan
 * a table's instance array, usually returning the first match or null. Several results are cached
 * lazily in static fields, including constant rows, ratio factors, item-library lists and club
 * level rewards, and InitDataMap resets none of those caches. The card draw, tower lock check and
 * wave getters need InitDataMap to have run first, because cardDC and battleTowerData start null
 * and the wave dictionaries start empty.
 */
using System.Collections.Generic;
using Debug = UnityEngine.Debug;
using Random = UnityEngine.Random;

public class StaticDataCenter
{
	// Mapper工具数据表
	private static CardTemplateVODataCenter cardDC;
    /// <summary>
    /// Kept only so IsTowerLocked can scan its rows. It stays null until InitDataMap reaches an
    /// object named BattleTowerTemplateVODataCenter that has the component.
    /// </summary>
    private static BattleTowerTemplateVODataCenter battleTowerData;

	/// <summary>
	/// Merged index of the four image tables keyed by imageID, so GetIconImageData answers for any
	/// of them with a single lookup.
	/// </summary>
	private static Dictionary<int, ImageResData> iconTemplateDic = new Dictionary<int, ImageResData>();

	//===============================================关卡数据配置=============================================
	// 存储关卡里所有的波次信息
	private static Dictionary<int, List<int>> battleNormalWaveInEachChapterDic = new Dictionary<int, List<int>>();
	/// <summary>
	/// Keyed by chapter, not by level. Rows with isXtreme 3 are grouped here by the chapter
	/// computed from their levelID.
	/// </summary>
	private static Dictionary<int, List<int>> battleSpecialWaveInEachChapterDic = new Dictionary<int, List<int>>();
    /// <summary>
    /// Uses the same chapter keying as the special dictionary and is filled from rows with isXtreme
    /// 4.
    /// </summary>
    private static Dictionary<int, List<int>> battleNightmareWaveInEachChapterDic = new Dictionary<int, List<int>>();
	//===============================================掉卡数据配置=============================================
	private static int cardRangeWeightTotal = 0;
    
    /// <summary>
    /// Lazy cache filled by GetItemLibraryTemplateVOList with one list per libraryID. InitDataMap
    /// does not clear it.
    /// </summary>
    private static Dictionary<int, List<ItemLibraryTemplateVO>> itemLibraryTempDict = new Dictionary<int, List<ItemLibraryTemplateVO>>();
	//===============================================GM数据配置=============================================
	private static List<GMTemplateVO> gmTempList =new List<GMTemplateVO>();
    /// <summary>
    /// Rebuilds every index from the data-center objects in the manager's list; each object's name
    /// picks the handling. The image dictionary uses Add, so an imageID repeated across the four
    /// image tables throws here. Every wave dictionary is cleared at the start, so calling this
    /// twice rebuilds the wave lists instead of appending to them.
    /// </summary>
    public static void InitDataMap()
	{
		battleNormalWaveInEachChapterDic.Clear();
		battleSpecialWaveInEachChapterDic.Clear();
		battleNightmareWaveInEachChapterDic.Clear();
		cardDC = null;
		cardRangeWeightTotal = 0;
        battleTowerData = null;
		iconTemplateDic.Clear();
		foreach (UnityEngine.GameObject go in StaticDataCenterMgr._instance.dataCenterList)
        {
            // A null slot is logged and skipped so the remaining tables still load.
            if (go == null)
            {
                Debug.LogError("警告 !!!!!!静态数据中心 staticDatacenter 中有空的DBCenter对象,请策划同学处理!!!!! 生成全部数据表");
                continue;
            }
			
            // The switch below goes by the GameObject's name, not by the component's type. Each
            // branch's as-cast yields null when the component is of another type.
            StaticDataCenterBase dataCenter = go.GetComponent<StaticDataCenterBase>();
			switch (go.name)
			{
				case "IconImageDataDataCenter":
				{
					foreach (ImageResData iconImageData in (dataCenter as IconImageDataDataCenter).array)
					{
						iconTemplateDic.Add(iconImageData.imageID, iconImageData);
					}
					break;
				}
				case "OtherImageDataDataCenter":
				{
					foreach(ImageResData imageData in (dataCenter as OtherImageDataDataCenter).array)
					{
						iconTemplateDic.Add(imageData.imageID, imageData);
					}
					break;
				}
				case "HeadIconImageDataDataCenter":
				{
					foreach(ImageResData headIconImageData in (dataCenter as HeadIconImageDataDataCenter).array)
					{
						iconTemplateDic.Add(headIconImageData.imageID, headIconImageData);
					}
					break;
				}
				case "FIXIDIMAGEDataCenter":
				{
					foreach(ImageResData imageData in (dataCenter as FIXIDIMAGEDataCenter).array)
					{
						iconTemplateDic.Add(imageData.imageID, imageData);
					}
					break;
				}
                case "BattleNormalSetVODataCenter":
                {
                    foreach (BattleNormalSetVO vo in (dataCenter as BattleNormalSetVODataCenter).array)
                    {
                        if (vo.isXtreme == 3)
                        {
                            // Ten levels make one chapter under integer division. LevelIDs 1 to 10
                            // give chapter 1, 11 gives chapter 2, and 25 gives 24/10+1 = 3.
                            int chapterIndex = (vo.levelID - 1) / 10 + 1;
                            if (!battleSpecialWaveInEachChapterDic.ContainsKey(chapterIndex))
                            {
                                battleSpecialWaveInEachChapterDic.Add(chapterIndex, new List<int>());
                            }
                            battleSpecialWaveInEachChapterDic[chapterIndex].Add(vo.waveID);
                        }
                        if (vo.isXtreme == 4)
                        {
                            int chapterIndex = (vo.levelID - 1) / 10 + 1;
                            if (!battleNightmareWaveInEachChapterDic.ContainsKey(chapterIndex))
                            {
                                battleNightmareWaveInEachChapterDic.Add(chapterIndex, new List<int>());
                            }
                            battleNightmareWaveInEachChapterDic[chapterIndex].Add(vo.waveID);
                        }
                        else
                        {
                            // Normal waves are keyed by the levelID itself rather than by chapter,
                            // and waveIDs are appended in table order.
                            if (!battleNormalWaveInEachChapterDic.ContainsKey(vo.levelID))
                            {
                                battleNormalWaveInEachChapterDic.Add(vo.levelID, new List<int>());
                            }
                            battleNormalWaveInEachChapterDic[vo.levelID].Add(vo.waveID);
                        }
                    }
                    if (dataCenter != null)
                    {
                        dataCenter.Init();
                    }
                    break;
                }
                case "CardTemplateVODataCenter":
                {
                    // The zero check lets only the first card table in the list be processed,
                    // provided its weights sum above zero.
                    if (cardRangeWeightTotal == 0)
                    {
                        cardDC = dataCenter as CardTemplateVODataCenter;
                        foreach (CardTemplateVO vo in cardDC.array)
                        {
                            // Each weight is replaced by the running total, which turns the rows
                            // into cumulative upper bounds. For example, weights 5, 3 and 2 become
                            // 5, 8 and 10, and the total is 10.
                            cardRangeWeightTotal += vo.weight;
                            vo.weight = cardRangeWeightTotal;
                        }
                        if (dataCenter != null)
                        {
                            dataCenter.Init();
                        }
                    }
                    break;
                }
                case "BattleTowerTemplateVODataCenter":
                {
                    if (dataCenter != null)
                    {
                        battleTowerData = dataCenter as BattleTowerTemplateVODataCenter;
                        dataCenter.Init();
                    }
                    break;
                }
				case "messageTemplateVODataCenter":
				{
					if (dataCenter != null)
					{
						dataCenter.Init();
						foreach (var item in messageTemplateVODataCenter.instance.array)
						{
							// A row's otherid holds '|'-separated variants. RemoveEmptyEntries
							// drops blank pieces, so "a||b" yields two variants. Each variant
							// becomes a copy of the row with ID base+index+1, so row 100 with
							// "a|b" adds entries 101 and 102 to the dict.
							string[] sps = item.otherid.Split(new char[] { '|' }, System.StringSplitOptions.RemoveEmptyEntries);
							for (int i = 0; i < sps.Length; ++i)
							{
								// An ID that is already present is logged and skipped. The
								// existing entry stays, and the loop moves on to the next variant.
								if (messageTemplateVODataCenter.dict.ContainsKey(item.ID + i + 1))
								{
									Debug.LogError("messageTemplateVO 出现重复的ID " + (item.ID + i + 1));
									continue;
								}
								//策划工具ID设置必须连续，通过循环对ID动态赋值添加到dict中
								messageTemplateVO tempVO = MUtils.messageTemplateVOCopyValue(item, sps[i]);
								tempVO.ID = item.ID + i + 1;
								messageTemplateVODataCenter.dict.Add(tempVO.ID, tempVO);
							}
						}
					}
					break;
				}
                default:
                {
                    // A table without a named branch only gets its own Init.
                    if (dataCenter != null)
                    {
                        dataCenter.Init();
                    }
                    break;
                }
			}
        }
    }


    /// <summary>
    /// Returns the user level needed to use the tower on the current level, or 0 when it is usable.
    /// It also returns 0 when the table is missing or has no row for this level and tower. Only the
    /// first matching row counts. For example, openArgument 15 with user lv 12 returns 15, and with
    /// lv 15 it returns 0.
    /// </summary>
    public static int IsTowerLocked(int towerId)
    {
        if (battleTowerData == null)
        {
            Debug.LogError("BattleTowerTemplateVODataCenter is not initialized.");
            return 0;
        }
        
        int currentLevelID = Main.levelID;
        int userLevel = RoleDataCenter.roleInfoData.roleInfoBean.lv;

        foreach (BattleTowerTemplateVO vo in battleTowerData.array)
        {
            if (vo.levelID == currentLevelID && vo.towerID == towerId)
            {
                if (userLevel < vo.openArgument)
                {
                    return vo.openArgument;
                }               
                return 0;  // Tower is unlocked
            }
        }
        
        return 0;  // Tower data not found, assuming it's unlocked
    }

	/// <summary>
	/// Draws an int in [0, total) and returns the first card whose cumulative bound exceeds it.
	/// With bounds 5, 8 and 10, draws 0–4 pick the first card, 5–7 the second and 8–9 the third. If
	/// no bound exceeds the draw, it falls back to the first card's ID.
	/// </summary>
	public static int GetRandomCardIDByWeight()
	{
		int randomWeight = UnityEngine.Random.Range(0, cardRangeWeightTotal);
		int result = cardDC.array[0].ID;

		foreach (CardTemplateVO vo in cardDC.array)
		{
			if (randomWeight < vo.weight)
			{
				result = vo.ID;
				break;
			}
		}
		return result;
	}

	/// <summary>
	/// Returns null for an ID absent from all four image tables.
	/// </summary>
	public static ImageResData GetIconImageData(int id)
	{
		if (iconTemplateDic.ContainsKey(id))
		{
			return iconTemplateDic[id];
		}
		return null;
	}

	/// <summary>
	/// Scans linearly and returns the first row matching both ornament and level, or null.
	/// </summary>
	public static OrnamentsRefineTemplateVO GetOrnamentsRefineTemplateVO(int ornamentID,int lev)
	{
		foreach (OrnamentsRefineTemplateVO item in OrnamentsRefineTemplateVODataCenter.instance.array)
		{
			if (item.lv == lev && item.ornamentsid==ornamentID)
			{
				return item;
			}
		}
		return null;
	}

	/// <summary>
	/// Comparison for List.Sort. A null orders before a non-null entry, and non-null entries ascend
	/// by openLv.
	/// </summary>
	public static int SortNewFunctionByOpenLev(NewFunctionTemplateVO an,NewFunctionTemplateVO bn)
	{
		if(an==null&bn==null)
		{
			return 0;
		}else if(an!=null & bn==null)
		{
			return 1;
		}else if(an==null & bn!=null)
		{
			return -1;
		}
		return an.openLv.CompareTo(bn.openLv);
	}
	/// <summary>
	/// Copies the table before sorting so the shared array keeps its order. It then takes at most
	/// three entries with banList 1 whose openLv is at least lev, lowest openLv first. For example,
	/// with lev 5 and open levels 3, 5, 8, 10 and 12, all with banList 1, the result is 5, 8 and
	/// 10.
	/// </summary>
	public static List<NewFunctionTemplateVO> GetNewFunctionTemplateVO(int lev = 1)
	{
		List<NewFunctionTemplateVO> openTemList = new List<NewFunctionTemplateVO>();
		List<NewFunctionTemplateVO> orderTemList = new List<NewFunctionTemplateVO>(NewFunctionTemplateVODataCenter.instance.array);
		orderTemList.Sort(SortNewFunctionByOpenLev);
		foreach (NewFunctionTemplateVO item in orderTemList)
		{
			if (item.banList == 1 && item.openLv >= lev)
			{
				openTemList.Add(item);
			}
			if(openTemList.Count == 3)
			{
				break;
			}
		}
		return openTemList;
	}

	/// <summary>
	/// Returns the first row matching both equipID and grade, or null.
	/// </summary>
	public static advanceTemplateVO GetAdvanceTemplateVO(int equipID,int grade)
	{
		foreach (advanceTemplateVO item in advanceTemplateVODataCenter.instance.array)
		{
			if (item.equipID == equipID && item.grade == grade)
			{
				return item;
			}
		}
		return null;
	}
	/// <summary>
	/// 获取战斗关卡里怪出生表
	/// </summary>
	/// <param name="id"></param>
	/// <returns></returns>
	public static BattleNormalSetVO GetBattleNormalTemplate(int id = 1)
	{
		return BattleNormalSetVODataCenter.GetTemplateVO(id);
	}

	/// <summary>
	/// 根据关卡ID，获取关卡所有的波次列表
	/// </summary>
	/// <param name="levelID"></param>
	/// <returns></returns>
	public static List<int> GetBattleNormalsInLevel(int levelID)
	{
		// Returns null rather than an empty list when the level has no waves. The list returned is
		// the indexed one itself, so changing it alters later results.
		if (null == battleNormalWaveInEachChapterDic ||
			!battleNormalWaveInEachChapterDic.ContainsKey(levelID))
		{
			return null;
		}
		return battleNormalWaveInEachChapterDic[levelID];
	}

	/// <summary>
	/// chapterID follows the (levelID - 1) / 10 + 1 numbering used when the index was built.
	/// </summary>
	public static List<int> GetBattleSpecialsInChapter(int chapterID)
	{
		if (null == battleSpecialWaveInEachChapterDic ||
			!battleSpecialWaveInEachChapterDic.ContainsKey(chapterID))
		{
			return null;
		}
		return battleSpecialWaveInEachChapterDic[chapterID];
	}

    public static List<int> GetBattleNightmaresInChapter(int chapterID)
    {
        if (null == battleNightmareWaveInEachChapterDic ||
            !battleNightmareWaveInEachChapterDic.ContainsKey(chapterID))
        {
            return null;
        }
        return battleNightmareWaveInEachChapterDic[chapterID];
    }

	/// <summary>
	/// Returns null both when the refine table's instance is absent and when no row matches the
	/// grade and refine level.
	/// </summary>
	public static RefineTemplateVO GetRefineTemplateData(int grade,int level)
	{
		if (RefineTemplateVODataCenter.instance == null)
		{
			return null;
		}
		foreach (RefineTemplateVO item in RefineTemplateVODataCenter.instance.array)
		{
			if (item.refineLv == level && item.grade == grade)
			{
				return item;
			}
		}
		return null;
	}


	/// <summary>
	/// Same pattern as the refine lookup, matching lv and grade in the ornaments upgrade table.
	/// </summary>
	public static OrnamentsUpTemplateVO GetOrnamentsUpTemplateData(int grade, int level)
	{
		if (OrnamentsUpTemplateVODataCenter.instance == null)
		{
			return null;
		}
		foreach (OrnamentsUpTemplateVO item in OrnamentsUpTemplateVODataCenter.instance.array)
		{
			if (item.lv == level && item.grade == grade)
			{
				return item;
			}
		}
		return null;
	}


	/// <summary>
	/// Returns the first suit that lists equipID in any of its four equipment slots.
	/// </summary>
	public static SuitTemplateVO GetSuitTempByEquipID(int equipID)
	{
		foreach (SuitTemplateVO item in SuitTemplateVODataCenter.instance.array)
		{
			if (item.equipid1 == equipID || item.equipid2 == equipID || item.equipid3 == equipID || item.equipid4 == equipID)
			{
				return item;
			}
		}
		return null;
	}

	/// <summary>
	/// All three keys must match, and the first hit in table order is returned.
	/// </summary>
	public static PromotionTemplateVO GetPromotionTempVOByGradeAndStage(int equipType, int succinctStage, int isGold)
	{
		foreach (PromotionTemplateVO item in PromotionTemplateVODataCenter.instance.array)
		{
			if (item.equipType == equipType && item.succinctStage == succinctStage && item.isGold == isGold)
			{
				return item;
			}
		}
		return null;
	}

    /// <summary>
    /// On the first request for a library, builds and caches the list, even an empty one when
    /// nothing matches. Later calls return that same list object.
    /// </summary>
    public static List<ItemLibraryTemplateVO> GetItemLibraryTemplateVOList(int library)
    {
        if (!itemLibraryTempDict.ContainsKey(library))
        {
            List<ItemLibraryTemplateVO> list = new List<ItemLibraryTemplateVO>();
            ItemLibraryTemplateVO[] array = ItemLibraryTemplateVODataCenter.instance.array;
            foreach (ItemLibraryTemplateVO item in array)
            {
                if (library == item.libraryID)
                {
                    list.Add(item);
                }
            }
            itemLibraryTempDict[library] = list;
        }
        return itemLibraryTempDict[library];
    }

    /// <summary>
    /// Logs an error and returns null when no row matches both the battle type and the reset count.
    /// </summary>
    public static BattleResetTemplateVO GetBattleResetTemplate(int battleType, int resetItmes)
    {
        BattleResetTemplateVO[] array = BattleResetTemplateVODataCenter.instance.array;
        foreach (BattleResetTemplateVO vo in array)
        {
            if (vo.battleType == battleType && resetItmes == vo.frequency)
            {
                return vo;
            }
        }
        Debug.LogError(string.Format("BattleResetTemplateVO battleType = {0}, resetTimes = {1} is no found", battleType,resetItmes));
        return null;
    }

    /// <summary>
    /// Returns the shared gmTempList, which is cleared and refilled on every call. A result a
    /// caller still holds therefore changes on the next call.
    /// </summary>
    public static List<GMTemplateVO> GetGMTemlateVOsByWaveID(int waveID)
    {
        gmTempList.Clear();
        GMTemplateVO[] array = GMTemplateVODataCenter.instance.array;
        foreach (GMTemplateVO vo in array)
        {
            if (vo.wave == waveID)
            {
                gmTempList.Add(vo);
            }
        }
        return gmTempList;
    }
	/// <summary>
	/// Empties the caller's list and refills it with the fee rows of the given type in table order.
	/// The list passed in must not be null.
	/// </summary>
	public static void GetClubFeeTemplateVOByType(ref List<ClubFeeTemplateVO> clubFeeLst,int type)
	{
		clubFeeLst.Clear();
		foreach (ClubFeeTemplateVO item in ClubFeeTemplateVODataCenter.instance.array)
		{
			if (item.feeType == type)
			{
				clubFeeLst.Add(item);
			}
		}
	}


	/// <summary>
	/// This method and the getters below delegate to each table's own GetTemplateVO and add no
	/// checks of their own.
	/// </summary>
	public static MonsterTemplateVO GetMonsterTemplate(int id)
	{
		return MonsterTemplateVODataCenter.GetTemplateVO(id);
	}

	public static EffectTemplateVO GetEffectTemplate(int id)
	{
		return EffectTemplateVODataCenter.GetTemplateVO(id);
	}

	public static HeroTemplateVO GetHeroTemplate(int id)
	{
		return HeroTemplateVODataCenter.GetTemplateVO(id);
	}



    public static HeroFragmentTemplateVO GetHeroFragmentTemplate(int id)
    {
        return HeroFragmentTemplateVODataCenter.GetTemplateVO(id);
    }


	public static BattleLevelInfoVO GetBattleLevelInfoTemplate(int id=1)
	{
		return BattleLevelInfoVODataCenter.GetTemplateVO(id);
	}

	public static BattleSpoilsTemplateVO GetBattleSpoilsTemplate(int id=1)
	{
		return BattleSpoilsTemplateVODataCenter.GetTemplateVO(id);
	}
	
	public static SceneInteractiveTemplateVO GetSceneInteractiveTemplate(int id)
	{
		return SceneInteractiveTemplateVODataCenter.GetTemplateVO(id);
	}

	public static SkillTemplateVO GetSkillTemplate(int id)
	{
		return SkillTemplateVODataCenter.GetTemplateVO(id);
	}

	public static TaskTemplateVO GetTaskTemplateVO(int id)
	{
		return TaskTemplateVODataCenter.GetTemplateVO(id);
	}

	public static EquipTemplateVO GetEquipTemplateVO(int id)
	{
		return EquipTemplateVODataCenter.GetTemplateVO(id);
	}
	public static ItemTemplateVO GetItemTemplateVO(int id)
	{
		return ItemTemplateVODataCenter.GetTemplateVO(id);
	}

	public static PvPBUFFTemplateVO GetPvPBUFFTemplateVO(int id)
	{
		return PvPBUFFTemplateVODataCenter.GetTemplateVO(id);
	}
	public static SkillPvPEffectTemplateVO GetSkillPvPEffectTemplateVO(int id)
	{
		return SkillPvPEffectTemplateVODataCenter.GetTemplateVO(id);
	}

	public static GrowupskillTemplateVO GetGrowupskillTemplateVO(int id)
	{
		return GrowupskillTemplateVODataCenter.GetTemplateVO(id);
	}
	public static PlayerExpTemplateVO GetPlayerExpTemplateVO(int level)
	{
		return PlayerExpTemplateVODataCenter.GetTemplateVO(level);
	}
	public static heroExpTemplateVO GetHeroExpTemplateVO(int level)
	{
		return heroExpTemplateVODataCenter.GetTemplateVO(level);
	}
	
	public static GotoTemplateVO GetGoToTemplateVO(int id){
		return GotoTemplateVODataCenter.GetTemplateVO(id);
	}
	
		
	public static giftTemplateVO GetGifTemplateVO(int id){
		return giftTemplateVODataCenter.GetTemplateVO(id);
	}
	
	public static EndlessDekaronTemplateVO GetEndlessDekaronTemplate(int id){
		return EndlessDekaronTemplateVODataCenter.GetTemplateVO(id);
	}
	
	public static coinTemplateVO GetCoinTemplate(int id){
		return coinTemplateVODataCenter.GetTemplateVO(id);
	}


	public static AttributeBonusTemplateVO GetAttributeBonusTemplate(int id)
	{
		return AttributeBonusTemplateVODataCenter.GetTemplateVO(id);
	}

	public static MysticalTemplateVO GetMysticalTemplate(int id)
	{
		return MysticalTemplateVODataCenter.GetTemplateVO(id);
	}

	public static TreasureTemplateVO GetTreasureTemplate(int id)
	{
		return TreasureTemplateVODataCenter.GetTemplateVO(id);
	}

	private static constantTemplateVO _constVO;
	/// <summary>
	/// Caches row 1 of the constant table on the first call. InitDataMap does not clear the cached
	/// row.
	/// </summary>
	public static constantTemplateVO GetConstVO()
	{
		if (_constVO == null)
		{
			_constVO = constantTemplateVODataCenter.GetTemplateVO(1);
		}
		return _constVO;
	}


	private static ClubConstantTemplateVO _clubConstVO;
	/// <summary>
	/// Same lazy caching, applied to row 1 of the club constant table.
	/// </summary>
	public static ClubConstantTemplateVO GetClubConstVO()
	{
		if (_clubConstVO == null)
		{
			_clubConstVO = ClubConstantTemplateVODataCenter.GetTemplateVO(1);
		}
		return _clubConstVO;
	}
	

	public static float _chanceFactor = 0;
	/// <summary>
	/// Caches 1/chance from constant row 1 and scales the input by it. With chance 10000,
	/// GetPercent(2500) returns 0.25. The zero check means the factor is computed only once.
	/// </summary>
	public static float GetPercent(int chance)
	{
		if (_chanceFactor == 0)
		{
			_chanceFactor = 1.0f/constantTemplateVODataCenter.GetTemplateVO(1).chance;
		}

		return _chanceFactor* chance;
	}


	public static float _frameFactor = 0;
	public static float _timeFactor = 0;
	/// <summary>
	/// Uses integer division by the same chance constant, so the remainder is dropped. With chance
	/// 100, an input of 250 gives 2. Unlike GetPercent, nothing is cached here.
	/// </summary>
	public static int GetMana(int mana)
	{
		return ((int)mana / constantTemplateVODataCenter.GetTemplateVO(1).chance);
	}
	/// <summary>
	/// Multiplies the frame count by the cached reciprocal of frameRate. With frameRate 30, 45
	/// frames give 1.5.
	/// </summary>
	public static float GetFrameTime(int frame)
	{
		if (_frameFactor == 0)
		{
			_frameFactor = 1.0f/constantTemplateVODataCenter.GetTemplateVO(1).frameRate;
		}
		return _frameFactor* frame;
	}

	/// <summary>
	/// Uses the same caching scheme with the time constant as divisor. With time 1000, an input of
	/// 2500 gives 2.5.
	/// </summary>
	public static float GetTime(int time)
	{
		if (_timeFactor == 0)
		{
			_timeFactor = 1.0f/constantTemplateVODataCenter.GetTemplateVO(1).time;
		}
		
		return _timeFactor* time;
	}

	public static bool clubLevelRewarddataInit = false;
	/// <summary>
	/// Maps each club level to an array of four reward lists, each list holding three entries.
	/// InitClubLevelRewardDatas builds it once.
	/// </summary>
	public static Dictionary<int, List<RewardData>[]> clubLevelRewardList = new Dictionary<int, List<RewardData>[]>();
	/// <summary>
	/// 初始化公会等级关卡的奖励数据
	/// </summary>
	private static void InitClubLevelRewardDatas()
	{
		if (clubLevelRewarddataInit)
			return;
		foreach (ClubLevelTemplateVO vo in ClubLevelTemplateVODataCenter.instance.array)
		{
			// Each group copies the row's three slots without filtering. GetClubBossRewardById, by
			// contrast, drops slots whose type is not positive.
			List<RewardData>[] datas = new List<RewardData>[4];
			//第一组 [0]昨日排名奖励
			List<RewardData> dataList1 = new List<RewardData>();
			RewardData data1_1 = new RewardData();
			data1_1.rewardId = vo.awardPowerNo1ID1;
			data1_1.rewardKind = vo.awardPowerNo1Type1;
			data1_1.rewardCount = vo.awardPowerNo1Num1;
			RewardData data1_2 = new RewardData();
			data1_2.rewardId = vo.awardPowerNo1ID2;
			data1_2.rewardKind = vo.awardPowerNo1Type2;
			data1_2.rewardCount = vo.awardPowerNo1Num2;
			RewardData data1_3 = new RewardData();
			data1_3.rewardId = vo.awardPowerNo1ID3;
			data1_3.rewardKind = vo.awardPowerNo1Type3;
			data1_3.rewardCount = vo.awardPowerNo1Num3;
			dataList1.Add(data1_1);
			dataList1.Add(data1_2);
			dataList1.Add(data1_3);
			//第二组 [1]通关奖励
			List<RewardData> dataList2 = new List<RewardData>();
			RewardData data2_1 = new RewardData();
			data2_1.rewardId = vo.awardWinID1;
			data2_1.rewardKind = vo.awardWinType1;
			data2_1.rewardCount = vo.awardWinNum1;
			RewardData data2_2 = new RewardData();
			data2_2.rewardId = vo.awardWinID2;
			data2_2.rewardKind = vo.awardWinType2;
			data2_2.rewardCount = vo.awardWinNum2;
			RewardData data2_3 = new RewardData();
			data2_3.rewardId = vo.awardWinID3;
			data2_3.rewardKind = vo.awardWinType3;
			data2_3.rewardCount = vo.awardWinNum3;
			dataList2.Add(data2_1);
			dataList2.Add(data2_2);
			dataList2.Add(data2_3);
			//第三组 [2]贡献奖励
			List<RewardData> dataList3 = new List<RewardData>();
			RewardData data3_1 = new RewardData();
			data3_1.rewardId = vo.awardPassID1;
			data3_1.rewardKind = vo.awardPassType1;
			data3_1.rewardCount = vo.awardPassNum1;
			RewardData data3_2 = new RewardData();
			data3_2.rewardId = vo.awardPassID2;
			data3_2.rewardKind = vo.awardPassType2;
			data3_2.rewardCount = vo.awardPassNum2;
			RewardData data3_3 = new RewardData();
			data3_3.rewardId = vo.awardPassID3;
			data3_3.rewardKind = vo.awardPassType3;
			data3_3.rewardCount = vo.awardPassNum3;
			dataList3.Add(data3_1);
			dataList3.Add(data3_2);
			dataList3.Add(data3_3);
			//第四组 [3]首次通关奖励
			List<RewardData> dataList4 = new List<RewardData>();
			RewardData data4_1 = new RewardData();
			data4_1.rewardId = vo.firstPassAwardID1;
			data4_1.rewardKind = vo.firstPassAwardType1;
			data4_1.rewardCount = vo.firstPassAwardNum1;
			RewardData data4_2 = new RewardData();
			data4_2.rewardId = vo.firstPassAwardID2;
			data4_2.rewardKind = vo.firstPassAwardType2;
			data4_2.rewardCount = vo.firstPassAwardNum2;
			RewardData data4_3 = new RewardData();
			data4_3.rewardId = vo.firstPassAwardID3;
			data4_3.rewardKind = vo.firstPassAwardType3;
			data4_3.rewardCount = vo.firstPassAwardNum3;
			dataList4.Add(data4_1);
			dataList4.Add(data4_2);
			dataList4.Add(data4_3);
			datas[0] = dataList1;
			datas[1] = dataList2;
			datas[2] = dataList3;
			datas[3] = dataList4;
			// Add throws if two rows share a levelID. In that case the flag stays false and the
			// dictionary is left partly filled.
			clubLevelRewardList.Add(vo.levelID, datas);
		}
		clubLevelRewarddataInit = true;
	}
	/// <summary>
	/// Builds the reward index on first use. An unknown levelID makes the indexer throw
	/// KeyNotFoundException instead of returning null.
	/// </summary>
	public static List<RewardData>[] GetOneLevelRewardData(int levelID)
	{
		if (!clubLevelRewarddataInit)
		{
			InitClubLevelRewardDatas();
		}
		return clubLevelRewardList[levelID];
	}

	/// <summary>
	/// Returns the first artifact grade row with the given grade, or null.
	/// </summary>
	public static ArtifactGradeTemplateVO GetArtifactGradeTemplateVO(int grade)
	{
		foreach (ArtifactGradeTemplateVO item in ArtifactGradeTemplateVODataCenter.instance.array)
		{
			if (item.grade == grade)
			{
				return item;
			}
		}
		return null;
	}

	/// <summary>
	/// Returns the first refine cost row for the given lock count, or null.
	/// </summary>
	public static ArtifactRefineCostTemplateVO GetArtifactRefineCostTemplateVO(int lockNum)
	{
		foreach (ArtifactRefineCostTemplateVO item in ArtifactRefineCostTemplateVODataCenter.instance.array)
		{
			if (item.lockNum == lockNum)
			{
				return item;
			}
		}
		return null;
	}

	/// <summary>
	/// Collects the mines on one tab of one area and sorts them by ascending ID.
	/// </summary>
	public static List<mineTemplateVO> GetMineDataByPageAndArea(int PageNum, int AreaId)
	{
		List<mineTemplateVO> returnList = new List<mineTemplateVO>();
		foreach (mineTemplateVO item in mineTemplateVODataCenter.instance.array)
		{
			if (item.tab == PageNum && item.areaid == AreaId)
			{
				returnList.Add(item);
			}
		}
		returnList.Sort((m1, m2) =>
		{
			return m1.ID - m2.ID;
		});
		return returnList;
	}
	/// <summary>
	/// Uses the highest tab number found for the area as the page count. It returns 0 when the area
	/// has no mines.
	/// </summary>
	public static int GetMinePageCount(int AreaId)
	{
		int max = 0;
		foreach (mineTemplateVO item in mineTemplateVODataCenter.instance.array)
		{
			if (item.areaid == AreaId && item.tab > max)
			{
				max = item.tab;
			}
		}
		return max;
	}

	public static mineTemplateVO GetMineDataByID(int mineId)
	{
		foreach (mineTemplateVO item in mineTemplateVODataCenter.instance.array)
		{
			if (item.ID == mineId)
			{
				return item;
			}
		}
		return null;
	}

	public static produceTemplateVO GetProduceDataByID(int hId)
	{
		foreach (produceTemplateVO item in produceTemplateVODataCenter.instance.array)
		{
			if (item.ID == hId)
			{
				return item;
			}
		}
		return null;
	}

	/// <summary>
	/// Returns the first mine row of the area in table order.
	/// </summary>
	public static mineTemplateVO GetTemplateVOByAreaId(int areaId, bool must = true)
	{
		foreach (mineTemplateVO item in mineTemplateVODataCenter.instance.array)
		{
			if (item.areaid == areaId)
			{
				return item;
			}
		}
		return null;
	}

	/// <summary>
	/// Both the exchange and activity IDs must match, and the first hit is returned.
	/// </summary>
	public static ActivityExchangeTemplateVO GetExchangeTemplateVOBy2Id(int eId, int aId)
	{
		foreach (ActivityExchangeTemplateVO item in ActivityExchangeTemplateVODataCenter.instance.array)
		{
			if (item.exchangeId == eId && item.activityId == aId)
			{
				return item;
			}
		}
		return null;
	}

	/// <summary>
	/// Returns every exchange row of the activity in table order, or an empty list.
	/// </summary>
	public static List<ActivityExchangeTemplateVO> GetExchangeTemplateVOListBy2Id(int aId)
	{
		List<ActivityExchangeTemplateVO> list = new List<ActivityExchangeTemplateVO>();
		foreach (ActivityExchangeTemplateVO item in ActivityExchangeTemplateVODataCenter.instance.array)
		{
			if (item.activityId == aId) list.Add(item);
		}
		return list;
	}

    public static clubBossTemplate GetClubBossById(int bossId)
    {
        foreach (clubBossTemplate item in clubBossTemplateDataCenter.instance.array)
        {
            if (item.bossID == bossId)
            {
                return item;
            }
        }
        return null;
    }

    /// <summary>
    /// Takes the first reward row whose bossLv equals killId. Each of its five slots with a
    /// positive type becomes a RewardData, so the list holds zero to five entries in slot order.
    /// </summary>
    public static List<RewardData> GetClubBossRewardById(int killId)
    {
        clubBosskillRewardTempalte temp = null;
        foreach (clubBosskillRewardTempalte item in clubBosskillRewardTempalteDataCenter.instance.array)
        {
            if (item.bossLv == killId)
            {
                temp = item;
                break;
            }
        }

        List<RewardData> list = new List<RewardData>();

        if (temp.itemType1 > 0)
        {
            RewardData data = new RewardData();
            data.rewardKind = temp.itemType1;
            data.rewardId = temp.itemID1;
            data.rewardCount = temp.itemNum1;
            list.Add(data);
        }
        if (temp.itemType2 > 0)
        {
            RewardData data = new RewardData();
            data.rewardKind = temp.itemType2;
            data.rewardId = temp.itemID2;
            data.rewardCount = temp.itemNum2;
            list.Add(data);
        }
        if (temp.itemType3 > 0)
        {
            RewardData data = new RewardData();
            data.rewardKind = temp.itemType3;
            data.rewardId = temp.itemID3;
            data.rewardCount = temp.itemNum3;
            list.Add(data);
        } 
        if (temp.itemType4 > 0)
        {
            RewardData data = new RewardData();
            data.rewardKind = temp.itemType4;
            data.rewardId = temp.itemID4;
            data.rewardCount = temp.itemNum4;
            list.Add(data);
        } 
        if (temp.itemType5 > 0)
        {
            RewardData data = new RewardData();
            data.rewardKind = temp.itemType5;
            data.rewardId = temp.itemID5;
            data.rewardCount = temp.itemNum5;
            list.Add(data);
        }
        return list;

    }

    /// <summary>
    /// Returns the rank reward rows of one type, lowest topLimit first.
    /// </summary>
    public static List<clubBossRankRewardTemplate> GetClubBossRankRewardByType(int type)
    {
        List<clubBossRankRewardTemplate> list = new List<clubBossRankRewardTemplate>();
        foreach (clubBossRankRewardTemplate item in clubBossRankRewardTemplateDataCenter.instance.array)
        {
            if (item.type == type)
            {
                list.Add(item);
            }
        }

        list.Sort((c1, c2) =>
        {
            return c1.topLimit - c2.topLimit;
        });
        return list;
    }

    /// <summary>
    /// Returns the price for the given purchase count. It also returns 0 when no row matches, so
    /// that case looks the same as a price of zero.
    /// </summary>
    public static int GetBuyClubbossCost(int times)
    {
        foreach (clubBossBuy data in clubBossBuyDataCenter.instance.array)
        {
            if (data.buyNum == times)
            {
                return data.price;
            }
        }
        return 0;
    }
}
