/*
 * Drives the battle map screen, which shows either one normal level or one elite or nightmare
 * chapter as a prefab of wave markers. Each marker is filled with its static wave template and the
 * player's wave state from the server, and the screen draws a three-tier star reward bar and
 * previous/next arrows. _OnOpen picks the wave and mode from its arguments or from the player's
 * progress, loads and caches the map and marker prefabs, and subscribes SetBattleFieldInfo and
 * SetPlayerInfo to data updates. Those callbacks then route, by the isElite/isNightMare flags,
 * into the per-mode refresh methods. ChangeMap swaps the shown prefab when tabs or arrows are
 * used, and OnOpenAnimationFinished plays the arrow or new-wave effect. The mode flags are shared
 * state that each of the three prefab getters overwrites, so later refreshes follow whichever
 * getter ran last.
 */
using FengBao_StaticData;
using System.Collections.Generic;
using UnityEngine;

public class UIFbLevelPanel : UIPanelCtrlBase 
{
    /// <summary>
    /// Holds one of the three TAB_ constants below. _OnOpen and the OnGoto handlers set it, and
    /// OnJYOrEMBuyFightTimesBtnClicked passes it on as the first argument to the reset panel.
    /// </summary>
    [HideInInspector]
    public int curSelectedTab = TAB_NORMAL_BATTLE;
    public const int TAB_NORMAL_BATTLE = 1;
    public const int TAB_SPECIAL_BATTLE = 2;
    public const int TAB_NIGHTMARE_BATTLE = 3;
    /// <summary>
    /// These are static, so they keep the last viewed position across panel instances. A wave id
    /// divided by 100 gives its level id, and ten levels form a chapter; for example, wave 1203 is
    /// level 12 in chapter 2.
    /// </summary>
    public static int curLevelID = 0;
    public static int curChapterID = 0;
    /// <summary>
    /// curShowArrowWaveID is the wave whose marker gets the arrow in OnOpenAnimationFinished when
    /// no new wave was just opened. curWaveID is the wave the panel was asked to open, after
    /// clamping to the player's progress.
    /// </summary>
    public static int curShowArrowWaveID = 0;
    public static int curWaveID = 0;

    /// <summary>
    /// A single arrow effect shared by all markers. PlayArrowEffect moves it beside a marker, and
    /// HideArrowEffect parks it back under the panel.
    /// </summary>
    public UIParticleEffect effectArrow;
    public UILabel lblName;
    public UILabel lblBattleNumber;
    public UIButton btnNextUnit;
    public UIButton btnPreUnit;
    public FbLevelChangeAnimation fbLevelAnimation;

    public GameObject awardGameObject;
    public UILabel lableStarNumber;
    public UISlider sliderAwardOne;
    public UISlider sliderAwardTwo;
    public UISlider sliderAwardThree;
    /// <summary>
    /// Indexes 0 to 2 are used as reward tiers ONE to THREE by SetAwardBoxData and
    /// PlayAwardBoxOpenEffect.
    /// </summary>
    public FbAwardBox[] awardBoxItems;

    /// <summary>
    /// The jy objects are toggled in elite mode by ShowEliteAlreadyFightTimes, and the em objects
    /// below in nightmare mode by ShowNightmareAlreadyFightTimes.
    /// </summary>
    public GameObject jyTotalFightTimesObj;
    public UILabel lblJYTotalFightTimes;
    public UIButton btnJYBuyFightTimes;

    public GameObject emTotalFightTimesObj;
    public UILabel lblEMTotalFightTimes;
    public UIButton btnEMBuyFightTimes;

    public GameObject emHelpBtnObj;
    /// <summary>
    /// The wave id passed to each marker as its progress limit. SetMaxShowNormalWaveInfo sets it to
    /// the highest wave reached in the current mode, or to the following wave once that wave has
    /// stars.
    /// </summary>
    private int showMaxNormalWaveID;
    /// <summary>
    /// These mode flags are read by every refresh. They are written by _OnOpen and, as a side
    /// effect, by the three prefab getters.
    /// </summary>
    private bool isElite;
    private bool isNightMare;

    /// <summary>
    /// curLevelMark is the prefab instance currently shown. fbLevelMap is one shared map instance,
    /// loaded on first need and reused for all modes.
    /// </summary>
    FbLevelMark curLevelMark;
    FbLevelMap fbLevelMap;
    /// <summary>
    /// Caches of instantiated prefabs. Normal ones are keyed by level id; elite and nightmare ones
    /// are keyed by chapter id. A failed load is not stored, so only successful loads are reused.
    /// </summary>
    Dictionary<int, FbLevelMark> normalLevelDict = new Dictionary<int, FbLevelMark>();
    Dictionary<int, FbLevelMark> specialLevelDict = new Dictionary<int, FbLevelMark>();
    Dictionary<int, FbLevelMark> nightmareLevelDict = new Dictionary<int, FbLevelMark>();

    public GameObject goldBg;
    public GameObject diamondBg;
    public GameObject tiliBg;
    /// <summary>
    /// The bool clickNextBtnShowTips decides whether the next arrow shows a tip instead of moving.
    /// The string ClickNextBtnShowTips is that tip's text. SetBtnInfo recomputes both.
    /// </summary>
    private bool haveNextUnit;
    private bool clickNextBtnShowTips;
    private bool IsHaveNextLevelOrChapter;
    private bool IsCurLevelOrChapterAllPassed;
    private string ClickNextBtnShowTips;
    private bool havePreUnit;
    /// <summary>
    /// The setter also shows or hides the next-arrow button, so assigning it is how SetBtnInfo
    /// updates the UI.
    /// </summary>
    public bool HaveNextUnit
    {
        get
        {
            return haveNextUnit;
        }
        set
        {
            haveNextUnit = value;
            btnNextUnit.gameObject.SetActive(haveNextUnit);
        }
    }

    /// <summary>
    /// Same pattern for the previous-arrow button.
    /// </summary>
    public bool HavePrevUnit
    {
        get
        {
            return havePreUnit;
        }
        set
        {
            havePreUnit = value;
            btnPreUnit.gameObject.SetActive(havePreUnit);
        }
    }

    /// <summary>
    /// levelInfoData is the static template of the current normal level, and chapterInfoData is
    /// that of the current chapter. SetAwardBoxData reads its gift thresholds from whichever one
    /// the mode uses, so that one must be loaded before the call.
    /// </summary>
    BattleLevelInfoVO levelInfoData;
    BattleChapterTemplateVO chapterInfoData;
    /// <summary>
    /// Wave ids of the shown unit in marker order: entry i feeds curLevelMark.itemMarks[i].
    /// </summary>
    List<int> normalWaveIDs;
    List<int> specialWaveIDs;
    List<int> nightmareWaveIDs;
    int totalStarNum = 0;
    /// <summary>
    /// Set in Awake and cleared in ClearLogicRef. The static arrow helpers do nothing while it is
    /// null.
    /// </summary>
    public static UIFbLevelPanel instance = null;

    /// <summary>
    /// Falls back to a FbLevelChangeAnimation on the same object when none is assigned in the
    /// inspector. Later calls on fbLevelAnimation assume it exists.
    /// </summary>
    void Awake()
    {
        instance = this;
        if (fbLevelAnimation == null)
        {
            fbLevelAnimation = this.gameObject.GetComponent<FbLevelChangeAnimation>();
        }
    }

    public override void ClearLogicRef()
    {
        base.ClearLogicRef();
        instance = null;
    }

    /// <summary>
    /// Reparents the arrow to the target's parent and places it 50 units above the target in that
    /// space, so it sits over the marker. A null instance, arrow or target makes this a no-op.
    /// </summary>
    public static void PlayArrowEffect(GameObject brotherObj)
    {
        if (instance != null && instance.effectArrow != null && brotherObj != null)
        {
            instance.effectArrow.SetLayerWidget(instance.lblName);
            instance.effectArrow.transform.parent = brotherObj.transform.parent;
            instance.effectArrow.transform.localPosition = new Vector3(
                brotherObj.transform.localPosition.x,
                brotherObj.transform.localPosition.y + 50,
                brotherObj.transform.localPosition.z);
            instance.effectArrow.gameObject.SetActive(true);
            instance.effectArrow.Play();
        }
    }

    /// <summary>
    /// Moves the arrow back under the panel at the origin before hiding it, so it does not stay
    /// attached to a marker whose prefab may be closed.
    /// </summary>
    public static void HideArrowEffect()
    {
        if (instance != null && instance.effectArrow != null)
        {
            instance.effectArrow.transform.parent = instance.transform;
            instance.effectArrow.transform.localPosition = Vector3.zero;
            instance.effectArrow.gameObject.SetActive(false);
            instance.effectArrow.Stop(false);
        }
    }

    /// <summary>
    /// obj[0] is the wave to open, and the optional obj[1] is the wave to mark with the arrow; both
    /// must be boxed ints for the casts. Ids below 101 mean no specific wave and fall back to the
    /// player's progress. With no arguments, the player's highest normal wave opens in normal mode.
    /// </summary>
    protected override void _OnOpen(params object[] obj)
    {
        HideArrowEffect();
        ShowLevelAwardBoxItemEffect(false);
        ShowEmHelpBtnObj(false);
        ShowEliteAlreadyFightTimes(false);
        ShowNightmareAlreadyFightTimes(false);

        curWaveID = -1;
        if (obj != null && obj.Length > 0)
        {
            curWaveID = (int)obj[0];
            if (obj.Length > 1)
            {
                curShowArrowWaveID = (int)obj[1];
            }

            // Example: an argument of 0 becomes roleWarBean.maxWave, so the panel opens on the
            // player's current normal wave.
            if (curWaveID < 101)
            {
                curWaveID = RoleDataCenter.roleInfoData.roleWarBean.maxWave;
            }

            // The template's isXtreme value chooses the mode: 3 means elite, 4 means nightmare,
            // and anything else means normal.
            var newWave = BattleNormalSetVODataCenter.GetTemplateVO(curWaveID, true);
            isElite = newWave.isXtreme == 3 ? true : false;
            isNightMare = newWave.isXtreme == 4 ? true : false;

            // A missing arrow target defaults to the elite progress in elite mode and to the
            // normal progress otherwise. In nightmare mode the clamp below then caps it at
            // maxHardWave.
            if (curShowArrowWaveID < 101)
            {
                curShowArrowWaveID = isElite ? 
                    RoleDataCenter.roleInfoData.roleWarBean.maxWaveEssence : 
                    RoleDataCenter.roleInfoData.roleWarBean.maxWave;
            }

            // Neither id may pass the highest wave reached in the chosen mode. For example, asking
            // for elite wave 2305 with maxWaveEssence 2105 opens 2105.
            if (isElite)
            {
                if (curWaveID > RoleDataCenter.roleInfoData.roleWarBean.maxWaveEssence)
                {
                    curWaveID = RoleDataCenter.roleInfoData.roleWarBean.maxWaveEssence;
                }

                if (curShowArrowWaveID > RoleDataCenter.roleInfoData.roleWarBean.maxWaveEssence)
                {
                    curShowArrowWaveID = RoleDataCenter.roleInfoData.roleWarBean.maxWaveEssence;
                }
            }
            else if (isNightMare)
            {
                if (curWaveID > RoleDataCenter.roleInfoData.roleWarBean.maxHardWave)
                {
                    curWaveID = RoleDataCenter.roleInfoData.roleWarBean.maxHardWave;
                }

                if (curShowArrowWaveID > RoleDataCenter.roleInfoData.roleWarBean.maxHardWave)
                {
                    curShowArrowWaveID = RoleDataCenter.roleInfoData.roleWarBean.maxHardWave;
                }
            }
            else
            {
                if (curWaveID > RoleDataCenter.roleInfoData.roleWarBean.maxWave)
                {
                    curWaveID = RoleDataCenter.roleInfoData.roleWarBean.maxWave;
                }

                if (curShowArrowWaveID > RoleDataCenter.roleInfoData.roleWarBean.maxWave)
                {
                    curShowArrowWaveID = RoleDataCenter.roleInfoData.roleWarBean.maxWave;
                }
            }
        }
        else
        {
            curWaveID = curShowArrowWaveID = RoleDataCenter.roleInfoData.roleWarBean.maxWave;
            isElite = false;
            isNightMare = false;
        }

        // Example: wave 1203 gives level 12 and chapter (12 - 1) / 10 + 1 = 2. Elite and nightmare
        // prefabs are looked up by chapter, normal ones by level.
        curLevelID = curWaveID / 100;
        curChapterID = (curLevelID - 1) / 10 + 1;
        if (isElite)
        {
            curLevelMark = GetFbSpecialLevelMark(curChapterID);
            curSelectedTab = TAB_SPECIAL_BATTLE;
        }
        else if (isNightMare)
        {
            curLevelMark = GetFbNightMareLevelMark(curChapterID);
            curSelectedTab = TAB_NIGHTMARE_BATTLE;
        }
        else
        {
            curLevelMark = GetFbLevelMark(curLevelID);
            curSelectedTab = TAB_NORMAL_BATTLE;
        }

        // Returning here skips the open animation and all data subscriptions, so the panel stays
        // empty when the prefab for this id cannot be loaded.
        if (curLevelMark == null)
        {
            Debug.LogError("levelPrefabsDic 里没有这个id的prefab,id = " + curLevelID);
            return;
        }

        // fbLevelMap was loaded by the getter above when the map prefab exists.
        fbLevelAnimation.PlayOpenAnimation(fbLevelMap);
        fbLevelMap.OnOpen();

        // Normal mode fills in immediately when its level data is already cached. Elite and
        // nightmare rely on the data callbacks registered below.
        if (!isElite && !isNightMare
            && BattleFieldDataCenter.IsExistLevelInfo(curLevelID))
        {
            SetBattleFieldInfo();
        }

        // _OnClose removes exactly this set of types with the same delegates; keep the two lists
        // matched when adding a data type.
        DynamicDataCenter.RequestData(EmDataType.PLAYERINFO, SetPlayerInfo, true);
        DynamicDataCenter.RequestData(EmDataType.BATTLE_FIELD_LEVEL_INFO, SetBattleFieldInfo, true);
        DynamicDataCenter.RequestData(EmDataType.NEW_FUNCTION_OPEN, SetBattleFieldInfo, true);
        DynamicDataCenter.RequestData(EmDataType.BATTLE_FIELD_SPECIAL_WAVE_INFO, SetBattleFieldInfo, true);
        DynamicDataCenter.RequestData(EmDataType.BATTLE_FIELD_SPECIAL_WAVE_GIFT, SetBattleFieldInfo, true);
        DynamicDataCenter.RequestData(EmDataType.BATTLE_FIELD_NIGHTMARE_WAVE_INFO, SetBattleFieldInfo, true);
        DynamicDataCenter.RequestData(EmDataType.BATTLE_FIELD_NIGHTMARE_WAVE_GIFT, SetBattleFieldInfo, true);
        DynamicDataCenter.RequestData(EmDataType.BATTLE_FIELD_SPECIAL_FIRSTKILL, SetBattleFieldInfo, true);
        DynamicDataCenter.RequestData(EmDataType.BATTLE_FIELD_NIGHTMARE_FIRSTKILL, SetBattleFieldInfo, true);
        DynamicDataCenter.RequestData(EmDataType.BATTLE_FIELD_NORMAL_FIRSTKILL, SetBattleFieldInfo, true);
        DynamicDataCenter.RequestData(EmDataType.BATTLE_FIELD_MAX_FIGHT_NUM, SetBattleFieldInfo, true);
    }

    /// <summary>
    /// Closes and forgets the shown prefab, so the next _OnOpen fetches it again from the cache.
    /// The cached instances themselves are not destroyed here.
    /// </summary>
    protected override void _OnClose()
    {
        if (curLevelMark != null)
        {
            curLevelMark.Close();
            curLevelMark = null;
        }

        if (null != fbLevelMap)
        {
            fbLevelMap.OnClose();
        }

        DynamicDataCenter.RemoveCallBack(EmDataType.PLAYERINFO, SetPlayerInfo);
        DynamicDataCenter.RemoveCallBack(EmDataType.BATTLE_FIELD_LEVEL_INFO, SetBattleFieldInfo);
        DynamicDataCenter.RemoveCallBack(EmDataType.NEW_FUNCTION_OPEN, SetBattleFieldInfo);
        DynamicDataCenter.RemoveCallBack(EmDataType.BATTLE_FIELD_SPECIAL_WAVE_INFO, SetBattleFieldInfo);
        DynamicDataCenter.RemoveCallBack(EmDataType.BATTLE_FIELD_SPECIAL_WAVE_GIFT, SetBattleFieldInfo);
        DynamicDataCenter.RemoveCallBack(EmDataType.BATTLE_FIELD_NIGHTMARE_WAVE_INFO, SetBattleFieldInfo);
        DynamicDataCenter.RemoveCallBack(EmDataType.BATTLE_FIELD_NIGHTMARE_WAVE_GIFT, SetBattleFieldInfo);
        DynamicDataCenter.RemoveCallBack(EmDataType.BATTLE_FIELD_SPECIAL_FIRSTKILL, SetBattleFieldInfo);
        DynamicDataCenter.RemoveCallBack(EmDataType.BATTLE_FIELD_NIGHTMARE_FIRSTKILL, SetBattleFieldInfo);
        DynamicDataCenter.RemoveCallBack(EmDataType.BATTLE_FIELD_NORMAL_FIRSTKILL, SetBattleFieldInfo);
        DynamicDataCenter.RemoveCallBack(EmDataType.BATTLE_FIELD_MAX_FIGHT_NUM, SetBattleFieldInfo);
    }

    /// <summary>
    /// Only drops the cached references; LoadLevelResource parented the instances under this panel.
    /// </summary>
    public override void OnDestroy()
    {
        base.OnDestroy();
        if (normalLevelDict != null)
        {
            normalLevelDict.Clear();
        }
        if (specialLevelDict != null)
        {
            specialLevelDict.Clear();
        }
        if (nightmareLevelDict != null)
        {
            nightmareLevelDict.Clear();
        }
    }

    /// <summary>
    /// Returns the marker prefab for a normal level, loading the shared map first if needed. As a
    /// side effect it switches the panel to normal mode, which later refresh calls depend on. A
    /// failed load returns null without caching, so a later call retries.
    /// </summary>
    FbLevelMark GetFbLevelMark(int levelID)
    {
        if (fbLevelMap == null)
        {
            GameObject mapObj = LoadLevelResource("PanelPrefab/BattleLevel/FbLevelMap");
            if (mapObj != null)
            {
                mapObj.SetActive(true);
                fbLevelMap = mapObj.GetComponent<FbLevelMap>();
            }
        }

        isElite = false;
        isNightMare = false;
        if (normalLevelDict.ContainsKey(levelID))
        {
            return normalLevelDict[levelID];
        }

        // The prefab name is the level id after a space; for example, level 12 loads
        // "PanelPrefab/BattleLevel/FbLevel 12".
        GameObject obj = LoadLevelResource("PanelPrefab/BattleLevel/FbLevel " + levelID);
        if (obj != null)
        {
            FbLevelMark fbLevelMark = obj.GetComponent<FbLevelMark>();
            normalLevelDict.Add(levelID, fbLevelMark);
            return fbLevelMark;
        }

        return null;
    }

    /// <summary>
    /// Elite counterpart, keyed by chapter id. It sets elite mode before checking the cache, so the
    /// flags change even on a cache hit.
    /// </summary>
    FbLevelMark GetFbSpecialLevelMark(int chapterID)
    {
        if (fbLevelMap == null)
        {
            GameObject mapObj = LoadLevelResource("PanelPrefab/BattleLevel/FbLevelMap");
            if (mapObj != null)
            {
                mapObj.SetActive(true);
                fbLevelMap = mapObj.GetComponent<FbLevelMap>();
            }
        }

        isElite = true;
        isNightMare = false;
        if (specialLevelDict.ContainsKey(chapterID))
        {
            return specialLevelDict[chapterID];
        }

        // For example, chapter 2 loads "PanelPrefab/BattleLevel/FbLevelSpecial 2".
        GameObject obj = LoadLevelResource("PanelPrefab/BattleLevel/FbLevelSpecial " + chapterID);
        if (obj != null)
        {
            FbLevelMark fbLevelMark = obj.GetComponent<FbLevelMark>();
            specialLevelDict.Add(chapterID, fbLevelMark);
            return fbLevelMark;
        }

        return null;
    }

    /// <summary>
    /// Nightmare counterpart, keyed by chapter id. It sets nightmare mode and loads
    /// "FbLevelNightmare " plus the chapter id.
    /// </summary>
    FbLevelMark GetFbNightMareLevelMark(int chapterID)
    {
        if (fbLevelMap == null)
        {
            GameObject mapObj = LoadLevelResource("PanelPrefab/BattleLevel/FbLevelMap");
            if (mapObj != null)
            {
                mapObj.SetActive(true);
                fbLevelMap = mapObj.GetComponent<FbLevelMap>();
            }
        }

        isElite = false;
        isNightMare = true;
        if (nightmareLevelDict.ContainsKey(chapterID))
        {
            return nightmareLevelDict[chapterID];
        }

        GameObject obj = LoadLevelResource("PanelPrefab/BattleLevel/FbLevelNightmare " + chapterID);
        if (obj != null)
        {
            FbLevelMark fbLevelMark = obj.GetComponent<FbLevelMark>();
            nightmareLevelDict.Add(chapterID, fbLevelMark);
            return fbLevelMark;
        }

        return null;
    }

    /// <summary>
    /// Instantiates a prefab from Resources and attaches it under the panel with unit scale and
    /// zeroed position and rotation, so it lines up with the panel whatever the prefab's own
    /// transform. Returns null when the path holds no GameObject.
    /// </summary>
    GameObject LoadLevelResource(string path)
    {
        GameObject source = Resources.Load(path) as GameObject;
        if (source != null)
        {
            GameObject instObj = Instantiate(source) as GameObject;
            if (instObj != null)
            {
                instObj.transform.parent = this.transform;
                instObj.transform.localScale = Vector3.one;
                instObj.transform.localPosition = Vector3.zero;
                instObj.transform.localRotation = Quaternion.identity;
                return instObj;
            }
        }
        return null;
    }

    /// <summary>
    /// One callback serves every battle-field data type. Its arguments are ignored, and the current
    /// mode flags choose which refresh runs.
    /// </summary>
    public void SetBattleFieldInfo(params object[] paras)
    {
        if (isElite)
        {
            SetBattleFieldInfoSpecial();
        }
        else if (isNightMare)
        {
            SetBattleFieldInfoNightmare();
        }
        else
        {
            SetBattleFieldInfoNormal();
        }
    }

    /// <summary>
    /// Refreshes a nightmare chapter. If the animation has not yet allowed opening, this call only
    /// sets canOpen to true and returns, and the next call does the work.
    /// </summary>
    public void SetBattleFieldInfoNightmare()
    {
        EliteWaveGiftInfo eliteWaveGiftInfo = BattleFieldDataCenter.GetNightmareWaveGiftInfo(curChapterID);
        if (!fbLevelAnimation.canOpen)
        {
            fbLevelAnimation.canOpen = true;
            return;
        }

        // ClearData empties waveStateInfoDic. The Add calls in SetBattleWaveItemsDataNightmare
        // need this, because Dictionary.Add throws on a key that is already present.
        ClearData();

        if (curLevelMark == null)
        {
            // The prefab is fetched again if it was dropped, which also reasserts nightmare mode.
            curLevelMark = GetFbNightMareLevelMark(curChapterID);
        }

        if (curLevelMark == null)
        {
            return;
        }

        // The two booleans follow the mode: (true, false) for elite, (false, true) for nightmare
        // and (false, false) for normal.
        curLevelMark.Open(false, true);

        // showMaxNormalWaveID must be set before the marker loops, which pass it to every item.
        SetMaxShowNormalWaveInfo();

        SetBattleWaveItemsDataNightmare();

        chapterInfoData = BattleFieldDataCenter.GetBattleChapterTemplateVO(curChapterID, false);
        // SetBattleWaveItemsData clears waveStateInfoDic again and refills it from this chapter
        // list before giving each marker its state.
        SetBattleWaveItemsData(BattleFieldDataCenter.GetNightmareWaveInfoLstByChapterID(curChapterID),
            false, true);
        SetAwardBoxData(BattleFieldDataCenter.GetNightmareWaveInfoLstByChapterID(curChapterID),
            eliteWaveGiftInfo != null ? eliteWaveGiftInfo.giftInfoList : null, false, true);
    }

    /// <summary>
    /// Maps wave id to server wave state for the unit being shown. Every refresh rebuilds it.
    /// </summary>
    Dictionary<int, WaveInfo> waveStateInfoDic = new Dictionary<int, WaveInfo>();
    /// <summary>
    /// Walks the chapter's nightmare wave ids alongside the prefab's markers, stopping at the
    /// shorter of the two. Each marker gets its state, when the server has one, and its template
    /// with the progress limit.
    /// </summary>
    void SetBattleWaveItemsDataNightmare()
    {
        nightmareWaveIDs = StaticDataCenter.GetBattleNightmaresInChapter(curChapterID);
        for (int i = 0; i < nightmareWaveIDs.Count && i < curLevelMark.itemMarks.Length; i++)
        {
            int waveID = nightmareWaveIDs[i];
            FbLevelItemMark item = curLevelMark.itemMarks[i];
            var newWaveInfo = BattleFieldDataCenter.GetNightmareBattleWaveInfoByID(waveID);
            if (newWaveInfo != null)
            {
                waveStateInfoDic.Add(waveID, newWaveInfo);
                item.SetWaveStateInfoNightmare(waveStateInfoDic[waveID]);
            }

            item.SetBattleNormalSetVONightmare(BattleNormalSetVODataCenter.GetTemplateVO(waveID, true),
                showMaxNormalWaveID);
        }
    }

    /// <summary>
    /// Elite refresh, in the same order as the nightmare one. Unlike that one, it opens
    /// curLevelMark without re-fetching it, so curLevelMark must already be the elite chapter's
    /// prefab.
    /// </summary>
    public void SetBattleFieldInfoSpecial()
    {
        EliteWaveGiftInfo eliteWaveGiftInfo = BattleFieldDataCenter.GetEliteWaveGiftInfo(curChapterID);
        if (!fbLevelAnimation.canOpen)
        {
            fbLevelAnimation.canOpen = true;
            return;
        }

        ClearData();
        curLevelMark.Open(true, false);

        SetMaxShowNormalWaveInfo();

        SetBattleWaveItemsDataSpecial();

        chapterInfoData = BattleFieldDataCenter.GetBattleChapterTemplateVO(curChapterID, true);
        SetBattleWaveItemsData(BattleFieldDataCenter.GetEliteWaveInfoLstByChapterID(curChapterID), 
            true,false);
        SetAwardBoxData(BattleFieldDataCenter.GetEliteWaveInfoLstByChapterID(curChapterID), 
            eliteWaveGiftInfo != null ? eliteWaveGiftInfo.giftInfoList : null,true,false);
    }

    /// <summary>
    /// Elite version of the marker loop, using the special wave ids and special wave state of the
    /// current chapter.
    /// </summary>
    void SetBattleWaveItemsDataSpecial()
    {
        specialWaveIDs = StaticDataCenter.GetBattleSpecialsInChapter(curChapterID);
        for (int i = 0; i < specialWaveIDs.Count && i < curLevelMark.itemMarks.Length; i++)
        {
            int waveID = specialWaveIDs[i];
            FbLevelItemMark item = curLevelMark.itemMarks[i];
            var newWaveInfo = BattleFieldDataCenter.GetSpecialBattleWaveInfoByID(waveID);
            if (newWaveInfo != null)
            {
                waveStateInfoDic.Add(waveID, newWaveInfo);
                item.SetWaveStateInfoSpecial(waveStateInfoDic[waveID]);
            }

            item.SetBattleNormalSetVOSpecial(BattleNormalSetVODataCenter.GetTemplateVO(waveID, true), 
                showMaxNormalWaveID);
        }
    }

    /// <summary>
    /// Normal refresh. It runs only when a cached server message exists for curLevelID and carries
    /// that same level id, so data for another level is ignored.
    /// </summary>
    public void SetBattleFieldInfoNormal()
    {
        if (!BattleFieldDataCenter.battleFieldLevelInfoList.ContainsKey(curLevelID))
        {
            return;
        }

        GC_War_Info_Msg msg = BattleFieldDataCenter.battleFieldLevelInfoList[curLevelID];

        if (msg.LevelId != curLevelID)
        {
            return;
        }

        // As in the other modes, a false canOpen is only switched to true here, and the refresh
        // waits for the next call.
        if (!fbLevelAnimation.canOpen)
        {
            fbLevelAnimation.canOpen = true;
            return;
        }

        ClearData();

        if (curLevelMark != null)
        {
            curLevelMark.Open(false, false);
        }

        // The level template supplies the name, the battle number and the gift thresholds that
        // SetAwardBoxData uses.
        levelInfoData = StaticDataCenter.GetBattleLevelInfoTemplate(msg.LevelId);
        lblName.text = StormLocalization.Get(levelInfoData.levelInfoName);
        lblBattleNumber.text = StormLocalization.Get(levelInfoData.battleNumber);
        normalWaveIDs = StaticDataCenter.GetBattleNormalsInLevel(msg.LevelId);
        SetMaxShowNormalWaveInfo();

        // The server's wave list feeds both the marker states and the star total.
        SetBattleWaveItemsData(msg.WaveInfoList, false, false);
        SetAwardBoxData(msg.WaveInfoList, msg.GiftInfoList, false, false);
        SetBtnInfo();
    }

    /// <summary>
    /// Computes showMaxNormalWaveID. It starts as the highest wave reached in the current mode and
    /// moves to that mode's following wave (xtremeWave, hardWaveID or nextWaveID) only when the
    /// reached wave has stars and a template. Example: normal maxWave 1203 with stars and
    /// nextWaveID 1204 gives 1204; without stars it stays 1203.
    /// </summary>
    void SetMaxShowNormalWaveInfo()
    {
        WaveInfo newWave = null;
        if (isElite)
        {
            newWave = BattleFieldDataCenter.GetSpecialBattleWaveInfoByID(RoleDataCenter.roleInfoData.roleWarBean.maxWaveEssence);
            showMaxNormalWaveID = RoleDataCenter.roleInfoData.roleWarBean.maxWaveEssence;
        }
        else if (isNightMare)
        {
            newWave = BattleFieldDataCenter.GetNightmareBattleWaveInfoByID(RoleDataCenter.roleInfoData.roleWarBean.maxHardWave);
            showMaxNormalWaveID = RoleDataCenter.roleInfoData.roleWarBean.maxHardWave;
        }
        else
        {
            // Normal wave state is looked up by level and wave, with the level taken as maxWave /
            // 100.
            newWave = BattleFieldDataCenter.GetWaveStateInfo(
               RoleDataCenter.roleInfoData.roleWarBean.maxWave / 100, RoleDataCenter.roleInfoData.roleWarBean.maxWave);
            showMaxNormalWaveID = RoleDataCenter.roleInfoData.roleWarBean.maxWave;
        }

        bool isNewWaveOpen = newWave != null && newWave.star != 0;
        if (!isNewWaveOpen)
        {
            return;
        }

        BattleNormalSetVO newBattleNormalWave = StaticDataCenter.GetBattleNormalTemplate(newWave.waveId);
        if (newBattleNormalWave == null)
        {
            return;
        }

        if (isElite)
        {
            showMaxNormalWaveID = newBattleNormalWave.xtremeWave;
        }
        else if (isNightMare)
        {
            showMaxNormalWaveID = newBattleNormalWave.hardWaveID;
        }
        else
        {
            showMaxNormalWaveID = newBattleNormalWave.nextWaveID;
        }
    }

    /// <summary>
    /// Recomputes the arrows from the furthest wave reached in the current mode. If the viewed unit
    /// comes before the unit of that wave, next is allowed. If it is that unit, next shows only
    /// when the wave's successor lies in another unit, that unit exists and the wave has stars, and
    /// pressing next then shows a tip. In all modes, previous is hidden only on unit 1.
    /// </summary>
    void SetBtnInfo()
    {
        if (isElite)
        {
            IsCurLevelOrChapterAllPassed = true;
            IsHaveNextLevelOrChapter = false;

            var maxPassWave = BattleNormalSetVODataCenter.GetTemplateVO(
                RoleDataCenter.roleInfoData.roleWarBean.maxWaveEssence, true);
            // State of the furthest elite wave; its stars decide whether the next chapter arrow
            // can appear.
            var maxPassWaveInfo = BattleFieldDataCenter.GetSpecialBattleWaveInfoByID(maxPassWave.waveID);

            // A successor in another chapter means this chapter is finished. An xtremeWave of 0
            // leaves the defaults: chapter finished but no next chapter, so HaveNextUnit ends up
            // false on the furthest chapter.
            if (maxPassWave.xtremeWave != 0)
            {
                var nextWaveInfo = BattleNormalSetVODataCenter.GetTemplateVO(maxPassWave.xtremeWave, true);
                IsCurLevelOrChapterAllPassed = (maxPassWave.chapter == nextWaveInfo.chapter) ? false : true;
                var newChapterInfo = BattleFieldDataCenter.GetBattleChapterTemplateVO(maxPassWave.chapter + 1, true);
                IsHaveNextLevelOrChapter = (newChapterInfo == null) ? false : true;
            }

            // Chapter of the furthest elite wave. For example, maxWaveEssence 2305 gives (2305 -
            // 100) / 1000 + 1 = 3, the same chapter that level 23 belongs to.
            int maxPassElchapter = (RoleDataCenter.roleInfoData.roleWarBean.maxWaveEssence - 100) / 1000 + 1;

            // True when the viewed chapter is the furthest reached. OnBtnNextUnitClicked then
            // shows ClickNextBtnShowTips instead of changing chapter.
            clickNextBtnShowTips = (maxPassElchapter == curChapterID) ? true : false;

            if (maxPassElchapter > curChapterID)
            {
                HaveNextUnit = true;
            }
            else // 如果点击箭头后要跳到下一个章节
            {
                HaveNextUnit = IsCurLevelOrChapterAllPassed && IsHaveNextLevelOrChapter && maxPassWaveInfo != null && maxPassWaveInfo.star > 0;

                if(HaveNextUnit)
                {
                    bool isNormalCanOpen = false;
                    var normalMaxPassWaveInfo = BattleNormalSetVODataCenter.GetTemplateVO(
                        RoleDataCenter.roleInfoData.roleWarBean.maxWave, true);

                    // maxPassWave now refers to the next elite wave, whose activeLevel the tip may
                    // quote.
                    maxPassWave = BattleNormalSetVODataCenter.GetTemplateVO(maxPassWave.xtremeWave, true);

                    // isNormalCanOpen is set when the normal progress wave has an elite successor,
                    // elite state exists for that normal wave, and the successor id is below the
                    // next elite wave. In that case the tip quotes activeLevel; otherwise it names
                    // the level after the normal progress.
                    if (normalMaxPassWaveInfo.xtremeWave != 0)
                    {
                        var maxPassNormalWaveInfo = BattleFieldDataCenter.GetSpecialBattleWaveInfoByID(
                            normalMaxPassWaveInfo.waveID);
                        if(maxPassNormalWaveInfo != null 
                            && normalMaxPassWaveInfo.xtremeWave < maxPassWave.waveID)
                        {
                            isNormalCanOpen = true;
                        }
                    }

                    if(isNormalCanOpen)
                    {
                        ClickNextBtnShowTips = string.Format(StormLocalization.Get("OpenNextLevel"), maxPassWave.activeLevel);
                    }
                    else
                    {
                        // nextWaveID / 100 turns the next normal wave into its level id; for
                        // example, 1301 gives level 13.
                        var levelInfo = BattleLevelInfoVODataCenter.GetTemplateVO(normalMaxPassWaveInfo.nextWaveID / 100, true);
                        ClickNextBtnShowTips = string.Format(StormLocalization.Get("FB_Wave_PassNormalCanFight"),
                            StormLocalization.Get(levelInfo.levelInfoName));
                    }
                }
            }

            HavePrevUnit = (curChapterID == 1) ? false : true;
        }
        else if(isNightMare)
        {
            // Nightmare mirror of the elite branch, using maxHardWave and hardWaveID. Its inner
            // check looks at the elite progress, and its fallback tip is a fixed text.
            IsCurLevelOrChapterAllPassed = true;
            IsHaveNextLevelOrChapter = false;

            var maxPassWave = BattleNormalSetVODataCenter.GetTemplateVO(
                RoleDataCenter.roleInfoData.roleWarBean.maxHardWave, true);
            var maxPassWaveInfo = BattleFieldDataCenter.GetNightmareBattleWaveInfoByID(maxPassWave.waveID);

            if (maxPassWave.hardWaveID != 0)
            {
                var nextWaveInfo = BattleNormalSetVODataCenter.GetTemplateVO(maxPassWave.hardWaveID, true);
                IsCurLevelOrChapterAllPassed = (maxPassWave.chapter == nextWaveInfo.chapter) ? false : true;
                var newChapterInfo = BattleFieldDataCenter.GetBattleChapterTemplateVO(maxPassWave.chapter + 1, false);
                IsHaveNextLevelOrChapter = (newChapterInfo == null) ? false : true;
            }

            // Same chapter formula as the elite branch, applied to maxHardWave.
            int maxPassElchapter = (RoleDataCenter.roleInfoData.roleWarBean.maxHardWave - 100) / 1000 + 1;

            clickNextBtnShowTips = (maxPassElchapter == curChapterID) ? true : false;

            if (maxPassElchapter > curChapterID)
            {
                HaveNextUnit = true;
            }
            else // 如果点击箭头后要跳到下一个章节
            {
                HaveNextUnit = IsCurLevelOrChapterAllPassed && IsHaveNextLevelOrChapter && maxPassWaveInfo != null && maxPassWaveInfo.star > 0;

                if (HaveNextUnit)
                {
                    bool isNormalCanOpen = false;
                    var elitemMaxPassWaveInfo = BattleNormalSetVODataCenter.GetTemplateVO(
                        RoleDataCenter.roleInfoData.roleWarBean.maxWaveEssence, true);

                    maxPassWave = BattleNormalSetVODataCenter.GetTemplateVO(maxPassWave.hardWaveID, true);

                    if (elitemMaxPassWaveInfo.hardWaveID != 0)
                    {
                        var maxPassNormalWaveInfo = BattleFieldDataCenter.GetNightmareBattleWaveInfoByID(
                            elitemMaxPassWaveInfo.waveID);
                        if (maxPassNormalWaveInfo != null
                            && elitemMaxPassWaveInfo.hardWaveID < maxPassWave.waveID)
                        {
                            isNormalCanOpen = true;
                        }
                    }

                    if (isNormalCanOpen)
                    {
                        ClickNextBtnShowTips = string.Format(StormLocalization.Get("OpenNextLevel"), maxPassWave.activeLevel);
                    }
                    else
                    {
                        ClickNextBtnShowTips = StormLocalization.Get("canOpenHardLevel");
                    }
                }
            }

            HavePrevUnit = (curChapterID == 1) ? false : true;
        }
        else
        {
            // Normal mode works per level. A wave's level is waveID / 100, so wave 1210 with
            // nextWaveID 1301 means level 12 is finished.
            IsCurLevelOrChapterAllPassed = true;
            IsHaveNextLevelOrChapter = false;

            var maxPassWave = BattleNormalSetVODataCenter.GetTemplateVO(RoleDataCenter.roleInfoData.roleWarBean.maxWave, true);
            var maxPassWaveInfo = BattleFieldDataCenter.GetWaveStateInfo(maxPassWave.levelID,maxPassWave.waveID);

            if (maxPassWave.nextWaveID != 0)
            {
                IsCurLevelOrChapterAllPassed = ((maxPassWave.waveID / 100) == (maxPassWave.nextWaveID / 100)) ? false : true;
                // The next level is taken as levelID + 1 and must have a template.
                var newLevelInfo = BattleLevelInfoVODataCenter.GetTemplateVO(maxPassWave.levelID + 1, true);
                IsHaveNextLevelOrChapter = (newLevelInfo == null) ? false : true;
            }

            // Viewing the level of the furthest wave makes the next arrow show a tip; viewing an
            // earlier level lets it navigate.
            clickNextBtnShowTips = (curLevelID == maxPassWave.levelID) ? true : false;

            if (curLevelID < maxPassWave.levelID)
            {
                HaveNextUnit = true;
            }
            else // 如果点击箭头后要跳到下一张地图
            {
                HaveNextUnit = IsCurLevelOrChapterAllPassed && IsHaveNextLevelOrChapter && maxPassWaveInfo != null && maxPassWaveInfo.star > 0;
                if(HaveNextUnit)
                {
                    // The tip quotes activeLevel of the wave after the furthest one.
                    maxPassWave = BattleNormalSetVODataCenter.GetTemplateVO(maxPassWave.nextWaveID, true);
                    ClickNextBtnShowTips = string.Format(StormLocalization.Get("OpenNextLevel"), maxPassWave.activeLevel);
                }
            }
            HavePrevUnit = (curLevelID == 1) ? false : true;
        }
    }

    /// <summary>
    /// Shared marker loop for all modes. It rebuilds waveStateInfoDic from the server list, then
    /// gives marker i the state of wave i when present, along with its template. The wave just
    /// opened (new-wave flag set and equal to the mode's max) gets its template without the
    /// progress limit; every other wave gets showMaxNormalWaveID. The parameters shadow the fields
    /// with the same names.
    /// </summary>
    void SetBattleWaveItemsData(List<WaveInfo> WaveInfoList, bool isElite, bool isnightmare)
    {
        waveStateInfoDic.Clear();
        if (WaveInfoList != null)
        {
            foreach (var waveInfo in WaveInfoList)
            {
                waveStateInfoDic.Add(waveInfo.waveId, waveInfo);
            }
        }

        // The mode's wave id list must be non-null here. ClearData nulls the normal and elite
        // lists, so the mode's own fill step has to run before this call.
        for (int i = 0; i < 
            (isElite ? specialWaveIDs.Count : (isnightmare ? nightmareWaveIDs.Count : normalWaveIDs.Count)) 
            && i < curLevelMark.itemMarks.Length; i++)
        {
            int waveID = isElite ? specialWaveIDs[i] : (isnightmare ? nightmareWaveIDs[i] : normalWaveIDs[i]);
            FbLevelItemMark item = curLevelMark.itemMarks[i];
            if (waveStateInfoDic.ContainsKey(waveID))
            {
                item.SetWaveStateInfo(waveStateInfoDic[waveID]);
            }

            if (isElite)
            {
                if (RoleDataCenter.isNewSpecialWaveOpened 
                    && RoleDataCenter.roleInfoData.roleWarBean.maxWaveEssence == waveID)
                {
                    item.SetBattleNormalSetVOSpecial(BattleNormalSetVODataCenter.GetTemplateVO(waveID, true));
                }
                else
                {
                    item.SetBattleNormalSetVOSpecial(BattleNormalSetVODataCenter.GetTemplateVO(waveID, true), 
                        showMaxNormalWaveID);
                }
            }
            else if (isnightmare)
            {
                if (RoleDataCenter.isNewNightmareWaveOpened 
                    && RoleDataCenter.roleInfoData.roleWarBean.maxHardWave == waveID)
                {
                    item.SetBattleNormalSetVONightmare(BattleNormalSetVODataCenter.GetTemplateVO(waveID, true));
                }
                else
                {
                    item.SetBattleNormalSetVONightmare(BattleNormalSetVODataCenter.GetTemplateVO(waveID, true), 
                        showMaxNormalWaveID);
                }
            }
            else if (RoleDataCenter.isNewNormalWaveOpened
                && RoleDataCenter.roleInfoData.roleWarBean.maxWave == waveID)
            {
                item.SetBattleNormalSetVO(BattleNormalSetVODataCenter.GetTemplateVO(waveID, true));
            }
            else
            {
                item.SetBattleNormalSetVO(BattleNormalSetVODataCenter.GetTemplateVO(waveID, true), 
                    showMaxNormalWaveID);
            }
        }
    }

    /// <summary>
    /// Resets the star total, the normal and elite wave lists and waveStateInfoDic before a
    /// refresh.
    /// </summary>
    void ClearData()
    {
        totalStarNum = 0;
        normalWaveIDs = null;
        specialWaveIDs = null;
        waveStateInfoDic.Clear();
    }

    /// <summary>
    /// Sums stars over the waves whose template type matches the mode: isXtreme 3 for elite, 4 for
    /// nightmare, below 3 for normal. It then fills the three sliders as consecutive tiers between
    /// the gift thresholds and configures the three boxes. WaveInfoList is iterated without a null
    /// check, so callers must pass a list.
    /// </summary>
    void SetAwardBoxData(List<WaveInfo> WaveInfoList, List<GiftInfo> GiftInfoList, bool isElite, bool isnightmare)
    {
        totalStarNum = 0;
        foreach (WaveInfo waveInfo in WaveInfoList)
        {
            if (waveInfo != null)
            {
                var battleNormal = StaticDataCenter.GetBattleNormalTemplate(waveInfo.waveId);
                if (battleNormal != null)
                {
                    if (isElite)
                    {
                        if (battleNormal.isXtreme == 3)
                        {
                            totalStarNum += waveInfo.star;
                        }
                    }
                    else if (isnightmare)
                    {
                        if (battleNormal.isXtreme == 4)
                        {
                            totalStarNum += waveInfo.star;
                        }
                    }
                    else if (battleNormal.isXtreme < 3)
                    {
                        totalStarNum += waveInfo.star;
                    }
                }
            }
        }

        // A tier's slider is visible only when its threshold is non-zero.
        sliderAwardOne.gameObject.SetActive(
            isElite ? chapterInfoData.chapterGiftSet1 != 0 : 
            (isnightmare ? chapterInfoData.chapterGiftSet1 != 0 : levelInfoData.levelGiftSet1 != 0));
        sliderAwardTwo.gameObject.SetActive(
            isElite ? chapterInfoData.chapterGiftSet2 != 0 : 
            (isnightmare ? chapterInfoData.chapterGiftSet2 != 0 : levelInfoData.levelGiftSet2 != 0));
        sliderAwardThree.gameObject.SetActive(
            isElite ? chapterInfoData.chapterGiftSet3 != 0 : 
            (isnightmare ? chapterInfoData.chapterGiftSet3 != 0 : levelInfoData.levelGiftSet3 != 0));

        // Example with thresholds 5, 10 and 15: 3 stars give 0.6, 0, 0; 7 stars give 1, 0.4, 0; 12
        // stars give 1, 1, 0.4. Above the third threshold no branch runs, and the slider values
        // stay as they were.
        if (totalStarNum <= (isElite ? chapterInfoData.chapterGiftSet1 : 
            (isnightmare ? chapterInfoData.chapterGiftSet1 : levelInfoData.levelGiftSet1)))
        {
            sliderAwardOne.value = (float)totalStarNum / (isElite ? chapterInfoData.chapterGiftSet1 :
                (isnightmare ? chapterInfoData.chapterGiftSet1 : levelInfoData.levelGiftSet1));
            sliderAwardTwo.value = 0;
            sliderAwardThree.value = 0;
        }
        else if (totalStarNum <= (isElite ? chapterInfoData.chapterGiftSet2 :
            (isnightmare ? chapterInfoData.chapterGiftSet2 : levelInfoData.levelGiftSet2)))
        {
            // The second slider shows progress from the first threshold to the second: (stars -
            // set1) / (set2 - set1).
            sliderAwardOne.value = 1f;
            sliderAwardTwo.value = (float)(totalStarNum - (isElite ? chapterInfoData.chapterGiftSet1 :
                (isnightmare ? chapterInfoData.chapterGiftSet1 : levelInfoData.levelGiftSet1)))
                / ((isElite ? chapterInfoData.chapterGiftSet2 :
                (isnightmare ? chapterInfoData.chapterGiftSet2 : levelInfoData.levelGiftSet2))
                - (isElite ? chapterInfoData.chapterGiftSet1 :
                (isnightmare ? chapterInfoData.chapterGiftSet1 : levelInfoData.levelGiftSet1)));
            sliderAwardThree.value = 0;
        }
        else if (totalStarNum <= (isElite ? chapterInfoData.chapterGiftSet3 :
            (isnightmare ? chapterInfoData.chapterGiftSet3 : levelInfoData.levelGiftSet3)))
        {
            // The third slider shows progress from the second threshold to the third.
            sliderAwardOne.value = 1f;
            sliderAwardTwo.value = 1f;
            sliderAwardThree.value = (float)(totalStarNum - (isElite ? chapterInfoData.chapterGiftSet2 :
                (isnightmare ? chapterInfoData.chapterGiftSet2 : levelInfoData.levelGiftSet2))) /
                ((isElite ? chapterInfoData.chapterGiftSet3 :
                (isnightmare ? chapterInfoData.chapterGiftSet3 : levelInfoData.levelGiftSet3))
                - (isElite ? chapterInfoData.chapterGiftSet2 :
                (isnightmare ? chapterInfoData.chapterGiftSet2 : levelInfoData.levelGiftSet2)));
        }

        // The label shows the raw star total, not a fraction.
        lableStarNumber.text = totalStarNum.ToString();

        bool isGot1 = false;
        bool isGot2 = false;
        bool isGot3 = false;

        // A gift id of 1, 2 or 3 in the server list marks that tier's box as already claimed.
        if (GiftInfoList != null)
        {
            foreach (GiftInfo giftInfo in GiftInfoList)
            {
                if (giftInfo.giftId == 1)
                {
                    isGot1 = true;
                }
                if (giftInfo.giftId == 2)
                {
                    isGot2 = true;
                }
                if (giftInfo.giftId == 3)
                {
                    isGot3 = true;
                }
            }
        }

        // Each box gets the mode flags, its threshold, the level id from the template in use, its
        // tier, the star total and its claimed flag.
        awardBoxItems[0].SetStarNumAndLevelID(isElite, isnightmare, 
            isElite ? chapterInfoData.chapterGiftSet1 : (isnightmare ? 
            chapterInfoData.chapterGiftSet1 : levelInfoData.levelGiftSet1), 
            isElite ? chapterInfoData.levelID : (isnightmare ? 
            chapterInfoData.levelID : levelInfoData.levelID), EmAwardLevel.ONE, totalStarNum, isGot1);
        awardBoxItems[1].SetStarNumAndLevelID(isElite, isnightmare,
            isElite ? chapterInfoData.chapterGiftSet2 : (isnightmare ?
            chapterInfoData.chapterGiftSet2 : levelInfoData.levelGiftSet2), 
            isElite ? chapterInfoData.levelID : (isnightmare ? 
            chapterInfoData.levelID : levelInfoData.levelID), EmAwardLevel.TWO, totalStarNum, isGot2);
        awardBoxItems[2].SetStarNumAndLevelID(isElite, isnightmare,
            isElite ? chapterInfoData.chapterGiftSet3 : (isnightmare ?
            chapterInfoData.chapterGiftSet3 : levelInfoData.levelGiftSet3), 
            isElite ? chapterInfoData.levelID : (isnightmare ? 
            chapterInfoData.levelID : levelInfoData.levelID), EmAwardLevel.THREE, totalStarNum, isGot3);
    }

    /// <summary>
    /// Plays the open effect on the three boxes at indexes 0 to 2.
    /// </summary>
    public void PlayAwardBoxOpenEffect()
    {
        awardBoxItems[0].PlayOpenEffect();
        awardBoxItems[1].PlayOpenEffect();
        awardBoxItems[2].PlayOpenEffect();
    }

    /// <summary>
    /// Shows or hides the award area. Showing plays each box's can-get effect, hiding resets each
    /// box, and empty slots are skipped.
    /// </summary>
    public void ShowLevelAwardBoxItemEffect(bool show)
    {
        awardGameObject.SetActive(show);

        foreach (FbAwardBox item in awardBoxItems)
        {
            if(item == null)
            {
                continue;
            }

            if (show)
            {
                item.PlayCanGetEffect();
            }
            else
            {
                item.Reset();
            }
        }
    }

    /// <summary>
    /// Elite fight counter, shown as remaining over total, where remaining is total plus bought
    /// minus used; for example, 5 + 2 - 4 shows 3/5. The label is refreshed on every call, even
    /// when hiding.
    /// </summary>
    public void ShowEliteAlreadyFightTimes(bool show)
    {
        jyTotalFightTimesObj.gameObject.SetActive(show);

        int totalTimes = StaticDataCenter.GetConstVO().eliteBattle;
        int remainTimes = totalTimes + RoleDataCenter.roleInfoData.roleWarBean.eleteWaveBuyTimes
            - RoleDataCenter.roleInfoData.roleWarBean.eliteWaveUseTimes;
        lblJYTotalFightTimes.text = string.Format("{0}/{1}", remainTimes, totalTimes);
        btnJYBuyFightTimes.gameObject.SetActive(show);
    }

    /// <summary>
    /// Nightmare counter with the same arithmetic. It returns at once when the object is already in
    /// the requested state, so calling it again while shown does not refresh the label.
    /// </summary>
    public void ShowNightmareAlreadyFightTimes(bool show)
    {
        if (show == emTotalFightTimesObj.activeSelf)
        {
            return;
        }

        emTotalFightTimesObj.gameObject.SetActive(show);

        int totalTimes = StaticDataCenter.GetConstVO().hardBattle;
        int remainTimes = totalTimes + RoleDataCenter.roleInfoData.roleWarBean.hardWaveBuyTimes
            - RoleDataCenter.roleInfoData.roleWarBean.hardWaveUseTimes;
        lblEMTotalFightTimes.text = string.Format("{0}/{1}", remainTimes, totalTimes);
        btnEMBuyFightTimes.gameObject.SetActive(show);
    }

    /// <summary>
    /// Help button is visible only in nightmare mode, as OnOpenAnimationFinished sets it.
    /// </summary>
    public void ShowEmHelpBtnObj(bool show)
    {
        emHelpBtnObj.gameObject.SetActive(show);
    }

    /// <summary>
    /// Opens the global help panel with the localized nightmare help text.
    /// </summary>
    public void OnEmHelpBtnClicked()
    {
        UIPanelManagerGlobal.GetInstance().OpenPanel("UIHelpPanel", StormLocalization.Get("Nightmarebattle_help"));
    }

    /// <summary>
    /// Player info callback. It refreshes the arrows from new progress; in elite or nightmare mode
    /// it also resets the chapter labels, and in elite mode it refreshes the fight counter.
    /// </summary>
    void SetPlayerInfo(params object[] paras)
    {
        SetBtnInfo();

        if (isElite || isNightMare)
        {
            SetChapterServerInfo(paras);
            if (isElite)
            {
                ShowEliteAlreadyFightTimes(true);
            }
        }
    }

    /// <summary>
    /// Sets the chapter number and title labels, exiting early when role data is missing. ClearData
    /// runs first, so the wave lists and star total are reset as well.
    /// </summary>
    public void SetChapterServerInfo(params object[] paras)
    {
        if (RoleDataCenter.roleInfoData == null
            || RoleDataCenter.roleInfoData.roleWarBean == null)
        {
            return;
        }

        ClearData();

        // The text of the chapterNumber{0} key is used as a format string, filled with the
        // chapter's localized name from GetChapterNumber.
        lblBattleNumber.text = string.Format(StormLocalization.Get("chapterNumber{0}"), GetChapterNumber(curChapterID));
        chapterInfoData = BattleFieldDataCenter.GetBattleChapterTemplateVO(curChapterID, false);
        lblName.text = StormLocalization.Get(chapterInfoData.chapterInfoName);
    }

    /// <summary>
    /// SetBtnInfo runs first so the decision uses current progress. On the furthest unit the tip is
    /// shown. Otherwise elite and nightmare move on one chapter, and normal moves on one level only
    /// when the level's nextLevel has a template.
    /// </summary>
    public void OnBtnNextUnitClicked()
    {
        SetBtnInfo();

        if (clickNextBtnShowTips)
        {
            UIPopTipsManager.PopText(ClickNextBtnShowTips, true, "ffffff");
        }
        else if (isElite || isNightMare)
        {
            ChangeMap(curChapterID + 1, isElite, isNightMare);
        }
        else if (StaticDataCenter.GetBattleLevelInfoTemplate(levelInfoData.nextLevel) != null)
        {
            ChangeMap(curLevelID + 1);
        }
    }

    /// <summary>
    /// Previous arrow. It is a no-op on the first unit, and normal mode also requires a template
    /// for curLevelID - 1.
    /// </summary>
    public void OnBtnPreUnitClicked()
    {
        SetBtnInfo();

        if (!HavePrevUnit)
        {
            return;
        }
        else if (isElite || isNightMare)
        {
            ChangeMap(curChapterID - 1, isElite, isNightMare);
        }
        else if (StaticDataCenter.GetBattleLevelInfoTemplate(curLevelID - 1) != null)
        {
            ChangeMap(curLevelID - 1);
        }
    }

    /// <summary>
    /// The tab handlers reload the current position in the chosen mode: normal keeps curLevelID,
    /// while elite and nightmare keep curChapterID, which ChangeMap clamps. Each then refreshes the
    /// arrows.
    /// </summary>
    public void OnGotoNormal()
    {
        curSelectedTab = TAB_NORMAL_BATTLE;
        ChangeMap(curLevelID);
        SetBtnInfo();
    }

    public void OnGotoSpecial()
    {
        curSelectedTab = TAB_SPECIAL_BATTLE;
        ChangeMap(curChapterID, true);
        SetBtnInfo();
    }

    public void OnGotoNightmare()
    {
        curSelectedTab = TAB_NIGHTMARE_BATTLE;
        ChangeMap(curChapterID, false, true);
        SetBtnInfo();
    }

    /// <summary>
    /// Switches the shown prefab. Elite and nightmare ids are clamped to the furthest reached
    /// chapter; for example, maxWaveEssence 2105 caps elite at chapter 2. Normal ids are used as
    /// given, and the chapter is derived from the level. The getter also sets the mode flags read
    /// below. If the prefab is missing the method logs and returns, with curChapterID or curLevelID
    /// already updated.
    /// </summary>
    void ChangeMap(int newID, bool elite = false, bool nightmare = false)
    {
        FbLevelMark changeLevelMark;
        if (elite)
        {
            int maxPassElchapter = (RoleDataCenter.roleInfoData.roleWarBean.maxWaveEssence - 100) / 1000 + 1;
            if (newID > maxPassElchapter)
            {
                newID = maxPassElchapter;
            }
            curChapterID = newID;

            changeLevelMark = GetFbSpecialLevelMark(curChapterID);
            if (changeLevelMark == null)
            {
                Debug.LogError("没有该精英关卡的prefab, ID = " + newID);
                return;
            }
        }
        else if (nightmare)
        {
            int maxPassElchapter = (RoleDataCenter.roleInfoData.roleWarBean.maxHardWave - 100) / 1000 + 1;
            if (newID > maxPassElchapter)
            {
                newID = maxPassElchapter;
            }
            curChapterID = newID;

            changeLevelMark = GetFbNightMareLevelMark(curChapterID);
            if (changeLevelMark == null)
            {
                Debug.LogError("没有该噩梦关卡的prefab, ID = " + newID);
                return;
            }
        }
        else
        {
            curLevelID = newID;
            curChapterID = ((curLevelID - 1) / 10 + 1);

            changeLevelMark = GetFbLevelMark(newID);
            if (changeLevelMark == null)
            {
                Debug.LogError("没有该普通关卡的prefab, ID = " + newID);
                return;
            }
        }
        

        // The old prefab is closed before the swap, and the close animation runs on the shared
        // map.
        if (curLevelMark != null)
        {
            curLevelMark.Close();
        }

        curLevelMark = changeLevelMark;
        fbLevelAnimation.PlayCloseAnimation(fbLevelMap);

        HideArrowEffect();
        ShowLevelAwardBoxItemEffect(false);
        ShowEliteAlreadyFightTimes(false);
        ShowNightmareAlreadyFightTimes(false);
        ShowEmHelpBtnObj(false);

        // Elite and nightmare set canOpen so that a later SetBattleFieldInfo call refills the
        // chapter instead of being consumed by the canOpen check. They also point the arrow at
        // that mode's furthest wave.
        if (isElite)
        {
            fbLevelAnimation.canOpen = true;
            curShowArrowWaveID = RoleDataCenter.roleInfoData.roleWarBean.maxWaveEssence;
            return;
        }
        else if (isNightMare)
        {
            fbLevelAnimation.canOpen = true;
            curShowArrowWaveID = RoleDataCenter.roleInfoData.roleWarBean.maxHardWave;
            return;
        }
        else
        {
            // Normal mode aims the arrow at maxWave and refills at once when its level data is
            // cached.
            curShowArrowWaveID = RoleDataCenter.roleInfoData.roleWarBean.maxWave;
            if (BattleFieldDataCenter.IsExistLevelInfo(curLevelID))
            {
                SetBattleFieldInfoNormal();
            }
        }
    }

    /// <summary>
    /// Localized chapter name, built from the Id_General_ key plus the number.
    /// </summary>
    private string GetChapterNumber(int number)
    {
        return StormLocalization.Get("Id_General_" + number);
    }

    /// <summary>
    /// Finishes opening per mode. It enables the guide points and refreshes arrows and labels where
    /// needed. It then either plays the new-wave effect on the just-opened marker, clearing the
    /// flag so it plays once, or puts the arrow on curShowArrowWaveID. Finally it shows that mode's
    /// widgets and hides the other mode's.
    /// </summary>
    public void OnOpenAnimationFinished()
    {
        if (isElite)
        {
            curLevelMark.EnableGuideMountPoints(true);
            SetBtnInfo();
            lblBattleNumber.text = string.Format(StormLocalization.Get("chapterNumber{0}"), GetChapterNumber(curChapterID));
            chapterInfoData = BattleFieldDataCenter.GetBattleChapterTemplateVO(curChapterID, false);
            lblName.text = StormLocalization.Get(chapterInfoData.chapterInfoName);


            if (RoleDataCenter.isNewSpecialWaveOpened)
            {
                // Marker index comes from the last digit of the wave's level: maxWaveEssence 2305
                // gives 23 % 10 = 3, so index 2. A level ending in 0, such as 2005, picks the last
                // marker.
                int maxIndex = (RoleDataCenter.roleInfoData.roleWarBean.maxWaveEssence / 100) % 10;
                if (maxIndex > 0)
                {
                    maxIndex--;
                }
                else
                {
                    maxIndex = curLevelMark.itemMarks.Length - 1;
                }
                

                FbLevelItemMark item = curLevelMark.itemMarks[maxIndex];
                if (item != null)
                {
                    item.OpenNewLevel();
                }
                // Clearing both flags also stops the normal-mode notice from announcing this elite
                // wave later.
                RoleDataCenter.isNewSpecialWaveOpened = false;
                RoleDataCenter.isNewSpecialWaveOpenedNoticePlay = false;
            }
            else // 默认箭头指向
            {
                // Every marker whose template wave equals curShowArrowWaveID gets the arrow.
                // Because there is only one arrow effect, the last match wins.
                foreach (FbLevelItemMark item in curLevelMark.itemMarks)
                {
                    if (item.item != null && item.battleNormalSetVO.waveID == curShowArrowWaveID)
                    {
                        PlayArrowEffect(item.item.gameObject);
                    }
                }
            }

            ShowLevelAwardBoxItemEffect(true);
            ShowEliteAlreadyFightTimes(true);
            ShowEmHelpBtnObj(false);
            ShowNightmareAlreadyFightTimes(false);
        }
        else if (isNightMare)
        {
            curLevelMark.EnableGuideMountPoints(true);
            SetBtnInfo();
            lblBattleNumber.text = string.Format(StormLocalization.Get("chapterNumber{0}"), GetChapterNumber(curChapterID));
            chapterInfoData = BattleFieldDataCenter.GetBattleChapterTemplateVO(curChapterID, false);
            lblName.text = StormLocalization.Get(chapterInfoData.chapterInfoName);

            if (RoleDataCenter.isNewNightmareWaveOpened)
            {
                // Nightmare uses its own "new opened" flag. The
                // index rule is the same as the elite branch: (maxHardWave / 100) % 10 minus one,
                // and a 0 digit picks the last item.
                int maxIndex = (RoleDataCenter.roleInfoData.roleWarBean.maxHardWave / 100) % 10;
                if (maxIndex > 0)
                {
                    maxIndex--;
                }
                else
                {
                    maxIndex = curLevelMark.itemMarks.Length - 1;
                }


                FbLevelItemMark item = curLevelMark.itemMarks[maxIndex];
                if (item != null)
                {
                    item.OpenNewLevel();
                }
                RoleDataCenter.isNewNightmareWaveOpened = false;
            }
            else // 默认箭头指向
            {
                foreach (FbLevelItemMark item in curLevelMark.itemMarks)
                {
                    if (item.item != null && item.battleNormalSetVO.waveID == curShowArrowWaveID)
                    {
                        PlayArrowEffect(item.item.gameObject);
                    }
                }
            }
            ShowEmHelpBtnObj(true);
            ShowLevelAwardBoxItemEffect(true);
            ShowNightmareAlreadyFightTimes(true);
            ShowEliteAlreadyFightTimes(false);
        }
        else if (curLevelMark != null)
        {
            // Normal mode has no chapter label refresh or fight counter here; its labels come from
            // SetBattleFieldInfoNormal.
            curLevelMark.EnableGuideMountPoints(true);

            if (RoleDataCenter.isNewNormalWaveOpened)
            {
                // The normal marker index is the wave's position within its level: maxWave 1203
                // gives 3 - 1 = 2.
                FbLevelItemMark item = curLevelMark.itemMarks[RoleDataCenter.roleInfoData.roleWarBean.maxWave % 100 - 1];
                if (item != null)
                {
                    item.OpenNewLevel();
                }
                RoleDataCenter.isNewNormalWaveOpened = false;
            }
            else // 默认箭头指向
            {
                foreach (FbLevelItemMark item in curLevelMark.itemMarks)
                {
                    if (item.item != null && item.battleNormalSetVO.waveID == curShowArrowWaveID)
                    {
                        PlayArrowEffect(item.item.gameObject);
                    }
                }
            }

            ShowLevelAwardBoxItemEffect(true);

            // One-shot effects: the special tab button effect and the new elite wave notice each
            // play once and clear their flags.
            if (RoleDataCenter.isSpecialWaveFunctionOpened)
            {
                fbLevelMap.specialBtnOpenEffect.Play();
                RoleDataCenter.isSpecialWaveFunctionOpened = false;
            }

            if (RoleDataCenter.isNewSpecialWaveOpenedNoticePlay)
            {
                RoleDataCenter.isNewSpecialWaveOpenedNoticePlay = false;

                // The notice names the level (maxWaveEssence / 100) and the wave, and is skipped
                // when either template is missing.
                var newSpecialWave = BattleNormalSetVODataCenter.GetTemplateVO(
                    RoleDataCenter.roleInfoData.roleWarBean.maxWaveEssence, true);
                var newSpecialLevel = BattleLevelInfoVODataCenter.GetTemplateVO(
                    RoleDataCenter.roleInfoData.roleWarBean.maxWaveEssence / 100, true);

                if (newSpecialWave != null && newSpecialLevel != null)
                {
                    UIPopTipsManager.PopText(
                        string.Format(StormLocalization.Get("New_SpecialWave_Opened"),
                        StormLocalization.Get(newSpecialLevel.levelInfoName),
                        StormLocalization.Get(newSpecialWave.levelInfoName)), true, "ffffff");
                }
            }
        }
    }

    public void OnStrengthClick()
    {
        UIPanelManagerMainCity.GetInstance().OpenPanel("StrengthEnergyBuyPanel", 5);
    }

    public void OnGoldBtnClick()
    {
        // The shared tips panel is placed just below the gold background in world space. The
        // diamond and strength handlers do the same for their own backgrounds.
        var worldPos = new Vector3(goldBg.transform.position.x, goldBg.transform.position.y - .140625f, goldBg.transform.position.z);
        UIPanelManagerGlobal.GetInstance().OpenPanel("UICommonTipsPanel", StormLocalization.Get("GoldTips"), worldPos);
    }

    public void OnDiamondBtnClick()
    {
        var worldPos = new Vector3(diamondBg.transform.position.x, diamondBg.transform.position.y - .140625f, diamondBg.transform.position.z);
        UIPanelManagerGlobal.GetInstance().OpenPanel("UICommonTipsPanel", StormLocalization.Get("DiamondTips"), worldPos);
    }

    public void OnStrengthBtnClick()
    {
        var worldPos = new Vector3(tiliBg.transform.position.x, tiliBg.transform.position.y - .140625f, tiliBg.transform.position.z);
        UIPanelManagerGlobal.GetInstance().OpenPanel("UICommonTipsPanel", StormLocalization.Get("StrengthTips"), worldPos);
    }

    /// <summary>
    /// 返回城内
    /// </summary>
    public void OnClickBack()
    {
        // The panel is closed before the city scene starts.
        CloseClick();
        Main.StartCityScene();
    }

    /// <summary>
    /// Closes this panel and reopens the main city UI panel.
    /// </summary>
    public void OnBtnCloseClicked()
    {
        this.CloseClick();
        UIPanelManagerMainCity.GetInstance().OpenPanel("MainCityUIPanel");
    }

    /// <summary>
    /// Passes the selected tab constant and 0 to the reset panel, so the same button serves the
    /// elite and nightmare modes.
    /// </summary>
    public void OnJYOrEMBuyFightTimesBtnClicked()
    {
        UIPanelManagerMainCity.GetInstance().OpenPanel("FbResetUIPanel", curSelectedTab, 0);
    }
}
