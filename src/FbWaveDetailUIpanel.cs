/*
 * Shows the details of one battle wave and lets the player fight it or run the SaoDang actions on
 * it. On open it takes a PVP flag, a level ID and a wave ID, and loads the wave's static template.
 * From that template it fills in the name, description, power cost, the three fixed reward slots
 * and the deduplicated spoils grid. It then subscribes to several dynamic data types, so the wave
 * state is redrawn whenever player or battle data arrives. The template's isXtreme value picks the
 * mode: below 3 uses per-level wave state and the wave's own replay limit, while 3 and 4 use
 * special or nightmare wave state plus a shared pool made of a constant, plus bought times, minus
 * used times. UpdatewaveStateInfo always ends by calling ShowJingLi, which recomputes the
 * SaoDangTimes count that the click handlers read.
 */
using System;
using System.Collections.Generic;
using FengBao.BattleDataCenter;
using FengBao.ConfigData;
using FengBao.DynamicDataCenter;
using FengBao.LogicData;
using FengBao.Logic.Config;
using FengBao.Logic.GameData;
using FengBao.Logic.GameData.Const;
using FengBao.Net.CGMessage;
using FengBao.StaticData;
using FengBao.StaticTemplates;
using FingerGestures;
using StaticData;
using StaticDataReplacements;
using UnityEngine;

/// <summary>
/// Panel controller hooked into UIPanelCtrlBase's open and close calls. The public fields are scene
/// references. Only waveStarsCtrl and waveStars are null-checked before use, so every other
/// reference must be assigned for the code paths that touch it.
/// </summary>
public class FbWaveDetailUIpanel : UIPanelCtrlBase
{
    /// <summary>
    /// Layout shown when isXtreme is 3 or more. objPT below is the layout for lower values, and
    /// UpdatewaveStateInfo keeps exactly one of the two active.
    /// </summary>
    public GameObject objJY;
    public GameObject objPT;
    /// <summary>
    /// Inside the objPT layout, these two are toggled as opposites by isPVP.
    /// </summary>
    public GameObject objPTNotPVP;
    public GameObject objPTPVP;
    /// <summary>
    /// Shown only when passedPermission is true. lblJYPassNormalNotice is shown in the opposite
    /// case.
    /// </summary>
    public GameObject jyAlreadyFightTimesObj;
    public UILabel lblJYPassNormalNotice;
    /// <summary>
    /// Both buttons are shown only when isXtreme is below 3, the wave has at least one star, fights
    /// remain and function 16 is opened.
    /// </summary>
    public UIButton btnSaoDangTimes;
    public UIButton btnSaoDang5Times;
    /// <summary>
    /// Rewritten by the SaoDangTimes setter each time the count changes.
    /// </summary>
    public UILabel lblBtnSaoDangTimes;
    /// <summary>
    /// Shown only for an isXtreme 3 wave with exactly three stars.
    /// </summary>
    public UIButton btnJYSaoDang;
    /// <summary>
    /// Hidden when the template's powerCast is 0. lblResumeTili shows that same value.
    /// </summary>
    public GameObject objConsumeTili;

    public UILabel lblName;
    public UILabel lblDes;
    public UILabel lblResumeTili;
    /// <summary>
    /// Text is "remaining/total" for modes below 3, for example "2/3".
    /// </summary>
    public UILabel lblCanFightTimes;

    /// <summary>
    /// Text is the wave's own rePlayTimes minus num, over rePlayTimes, in the isXtreme 3 and 4
    /// layout.
    /// </summary>
    public UILabel lblJYAlreadyFightTimes;
    /// <summary>
    /// Hidden by default on every refresh and re-enabled only for isXtreme 3 waves.
    /// </summary>
    public UIButton btnJYReset;
    /// <summary>
    /// Receives the spoils list built in SetBattleNormalSetInfo. awardScrollView is reset right
    /// after that.
    /// </summary>
    public AwardGridCtrl awardGrid;
    public UIScrollView awardScrollView;
    public UIButton jyChallengeBtn;
    public UIButton ptChallengeBtn;
    /// <summary>
    /// Shown exactly when the remaining count for a below-3 wave is 0 or less.
    /// </summary>
    public GameObject btnPTReset;

    /// <summary>
    /// ShowAwardCtrlArray indexes all three entries, so each must be assigned in the scene.
    /// </summary>
    public UIIconCtrl[] awardCtrlArray = new UIIconCtrl[3];
    public UISprite waveStars;
    /// <summary>
    /// Indexed by star count, so SetWaveStar needs stars between 0 and 3. Any other value throws
    /// IndexOutOfRangeException.
    /// </summary>
    private static string[] imageNamesThreeStar = new[] { "empty_03", "one_03", "two_03", "three_03", };
    public HeroStarQualityCtrl waveStarsCtrl;
    /// <summary>
    /// Re-fetched by ShowJingLi and UpdatewaveStateInfo and read by the click handlers. For
    /// isXtreme 3 and 4 the lookup may return null.
    /// </summary>
    private WaveInfo waveStateData;
    /// <summary>
    /// Level template found by waveID / 100 in SetBattleNormalSetInfo. It is used for the title,
    /// the description and one notice text.
    /// </summary>
    private BattleLevelInfoVO battleLevelInfoVO;
    /// <summary>
    /// Static template for the current wave. Its isXtreme value drives the branching in every
    /// method below.
    /// </summary>
    private BattleNormalSetVO battleNormalSetVO;
    /// <summary>
    /// Created once and cleared on each SetBattleNormalSetInfo call, so it only ever holds the
    /// current wave's spoils.
    /// </summary>
    private List<BattleSpoilsTemplateVO> battleSpoilsDataList;
    /// <summary>
    /// Static, so it outlives this panel instance. It is set true when a fight starts in PVP mode
    /// and cleared when the panel is opened again with ispvp true.
    /// </summary>
    public static bool isGoingToPvpInPve = false;

    private bool isPVP;
    /// <summary>
    /// Taken straight from _OnOpen's arguments. They are used for the below-3 state lookup and
    /// passed to the reset panel.
    /// </summary>
    private int curlevelID;
    private int curwaveID;
    private int saoDangTimes;

    /// <summary>
    /// Backing value of the run count. The setter keeps the button label in step, so code that
    /// should update the label must assign the property, not the field.
    /// </summary>
    private int SaoDangTimes
    {
        get
        {
            return saoDangTimes;
        }
        set
        {
            saoDangTimes = value;
            lblBtnSaoDangTimes.text = string.Format(StormLocalization.Get("Fb_Complete_SD_XTimes"), value.ToString());
        }
    }
    /// <summary>
    /// obj must hold a bool, an int and an int in that order; the casts throw otherwise. SetInfo
    /// runs before the requests so battleNormalSetVO is already set when UpdatewaveStateInfo reads
    /// it without a check.
    /// </summary>
    protected override void _OnOpen(params object[] obj)
    {

        SetInfo((bool)obj[0], (int)obj[1], (int)obj[2]);

        // Four data types share UpdatewaveStateInfo. PLAYER_STRENGTH_ENERY only triggers
        // ShowJingLi, because only the run count depends on it.
        DynamicDataCenter.RequestData(EmDataType.BATTLE_FIELD_LEVEL_INFO, UpdatewaveStateInfo);
        DynamicDataCenter.RequestData(EmDataType.PLAYER_STRENGTH_ENERY, ShowJingLi);
        DynamicDataCenter.RequestData(EmDataType.BATTLE_FIELD_SPECIAL_WAVE_INFO, UpdatewaveStateInfo);
        DynamicDataCenter.RequestData(EmDataType.BATTLE_FIELD_NIGHTMARE_WAVE_INFO, UpdatewaveStateInfo);
        DynamicDataCenter.RequestData(EmDataType.PLAYERINFO, UpdatewaveStateInfo);
    }

    /// <summary>
    /// Each removal must use the same data type and delegate pairing as in _OnOpen, or the callback
    /// stays registered after the panel closes.
    /// </summary>
    protected override void _OnClose()
    {
        DynamicDataCenter.RemoveCallBack(EmDataType.BATTLE_FIELD_LEVEL_INFO, UpdatewaveStateInfo);
        DynamicDataCenter.RemoveCallBack(EmDataType.PLAYER_STRENGTH_ENERY, ShowJingLi);
        DynamicDataCenter.RemoveCallBack(EmDataType.BATTLE_FIELD_SPECIAL_WAVE_INFO, UpdatewaveStateInfo);
        DynamicDataCenter.RemoveCallBack(EmDataType.BATTLE_FIELD_NIGHTMARE_WAVE_INFO, UpdatewaveStateInfo);
        DynamicDataCenter.RemoveCallBack(EmDataType.PLAYERINFO, UpdatewaveStateInfo);
    }

    /// <summary>
    /// Updates whichever star display exists. Both may be assigned at once.
    /// </summary>
    public void SetWaveStar(int stars, int grade = 1)
    {
        if (waveStarsCtrl != null)
        {
            waveStarsCtrl.SetStar(stars);
        }

        if (waveStars != null)
        {
            waveStars.spriteName = imageNamesThreeStar[stars];
            // MakePixelPerfect resets the sprite to its native size, so the 1.4 scale has to come
            // after it to take effect.
            waveStars.MakePixelPerfect();
            waveStars.transform.localScale = new Vector3(1.4f, 1.4f, 1.4f);
        }
    }

    /// <summary>
    /// Returns the smallest element by linear scan, for example {3,5} gives 3 and {-2,5} gives -2.
    /// A null or empty array yields 0.
    /// </summary>
    private int Min(int[] arr)
    {
        if (arr != null && arr.Length > 0)
        {
            int temp = arr[0];
            for (int i = 1; i < arr.Length; i++)
            {
                if (temp > arr[i])
                {
                    temp = arr[i];
                }
            }
            return temp;
        }
        else
        {
            return 0;
        }
    }

    /// <summary>
    /// Re-fetches the wave state for the current mode and sets SaoDangTimes to the smaller of the
    /// remaining fights and 5. The params signature lets it be registered as a data callback and
    /// also called directly with no arguments.
    /// </summary>
    public void ShowJingLi(params object[] paras)
    {
        if (battleNormalSetVO != null)
        {
            // Below 3 the state is looked up by the panel's level and wave IDs. Modes 3 and 4 use
            // the template's waveID.
            if (battleNormalSetVO.isXtreme < 3)
            {
                waveStateData = BattleFieldDataCenter.GetWaveStateInfo(curlevelID, curwaveID);
            }
            else if (battleNormalSetVO.isXtreme == 3)
            {
                waveStateData = BattleFieldDataCenter.GetSpecialBattleWaveInfoByID(battleNormalSetVO.waveID);
            }
            else if (battleNormalSetVO.isXtreme == 4)
            {
                waveStateData = BattleFieldDataCenter.GetNightmareBattleWaveInfoByID(battleNormalSetVO.waveID);
            }
        }
        // If the lookup returned null, SaoDangTimes keeps its previous value and the label is left
        // unchanged.
        if (waveStateData != null && battleNormalSetVO != null)
        {

            // For an isXtreme value other than below 3, 3 or 4, slot 0 stays 0, so SaoDangTimes
            // becomes 0.
            int[] sdArray = new int[2];
            if (battleNormalSetVO.isXtreme < 3)
            {
                // Per-wave remaining count. With rePlayTimes 10 and num 7 this gives 3, and
                // Min(3,5) gives 3.
                sdArray[0] = battleNormalSetVO.rePlayTimes - waveStateData.num;
            }
            else if (battleNormalSetVO.isXtreme == 3)
            {
                //精英副本的当前战斗次数
                int currEliteWaveUseTimes = StaticDataCenter.GetConstVO().eliteBattle +
                    RoleDataCenter.roleInfoData.roleWarBean.eleteWaveBuyTimes -
                            RoleDataCenter.roleInfoData.roleWarBean.eliteWaveUseTimes;
                // Shared pool, for example eliteBattle 10 plus 2 bought minus 4 used gives 8,
                // which the cap below cuts to 5.
                sdArray[0] = currEliteWaveUseTimes;
            }
            else if (battleNormalSetVO.isXtreme == 4)
            {
                //噩梦副本的当前战斗次数
                int currHardWaveUseTimes = StaticDataCenter.GetConstVO().hardBattle +
                    RoleDataCenter.roleInfoData.roleWarBean.hardWaveBuyTimes -
                            RoleDataCenter.roleInfoData.roleWarBean.hardWaveUseTimes;
                sdArray[0] = currHardWaveUseTimes;
            }

            // Upper bound on the run count sent by the five-times handler.
            sdArray[1] = 5;
            // Assigned through the property so the button label is refreshed too.
            SaoDangTimes = Min(sdArray);
        }


    }

    /// <summary>
    /// Chooses the layout for the mode and sets the counts, labels and button visibility.
    /// canFightTimes is overwritten in both branches before any read.
    /// </summary>
    private void UpdatewaveStateInfo(params object[] objs)
    {
        int canFightTimes = -1;
        int totalCanFightTimes = 0;

        // Below-3 mode: per-wave state keyed by level and wave ID, with the template's rePlayTimes
        // as the total.
        if (battleNormalSetVO.isXtreme < 3)
        {
            objJY.SetActive(false);
            objPT.SetActive(true);
            objPTPVP.SetActive(isPVP);
            objPTNotPVP.SetActive(!isPVP);
            waveStateData = BattleFieldDataCenter.GetWaveStateInfo(curlevelID, curwaveID);
            // waveStateData is read directly here, so GetWaveStateInfo must return a state object
            // for this level and wave.
            SetWaveStar(waveStateData.star);
            totalCanFightTimes = battleNormalSetVO.rePlayTimes;
            // For example rePlayTimes 3 and num 1 give 2, and the label shows "2/3".
            canFightTimes = totalCanFightTimes - waveStateData.num;
            ptChallengeBtn.gameObject.SetActive(canFightTimes > 0);
            lblCanFightTimes.text = string.Format("{0}/{1}", canFightTimes, totalCanFightTimes);
            // These buttons need only one star, but the click handlers still refuse anything under
            // three stars with a notice.
            btnSaoDangTimes.gameObject.SetActive(waveStateData.star > 0 && canFightTimes > 0 && RoleDataCenter.IsFunctionOpened(16));
            // While FunctionOpenMgr's hide flag is set, the five-times button stays hidden
            // whatever the counts are.
            if (FunctionOpenMgr.hideInReview)
            {
                btnSaoDang5Times.gameObject.SetActive(false);
            }
            else 
            {
                btnSaoDang5Times.gameObject.SetActive(waveStateData.star > 0 && canFightTimes > 0 && RoleDataCenter.IsFunctionOpened(16));
            }
            btnPTReset.SetActive(canFightTimes <= 0);

        }
        else
        {
            // Every value of 3 or more lands here. Only 3 counts as elite, so 4 or any higher
            // value uses the nightmare data.
            bool isEliteWave = battleNormalSetVO.isXtreme == 3;
            objJY.SetActive(true);
            objPT.SetActive(false);
            // Reset starts hidden and is re-enabled further down only under the elite conditions.
            btnJYReset.gameObject.SetActive(false);

            bool passedPermission = false;
            if (isEliteWave)
            {
                waveStateData = BattleFieldDataCenter.GetSpecialBattleWaveInfoByID(battleNormalSetVO.waveID);
                totalCanFightTimes = StaticDataCenter.GetConstVO().eliteBattle;
                // Pool count, for example eliteBattle 5 plus 1 bought minus 6 used gives 0.
                canFightTimes = totalCanFightTimes + RoleDataCenter.roleInfoData.roleWarBean.eleteWaveBuyTimes - RoleDataCenter.roleInfoData.roleWarBean.eliteWaveUseTimes;
                // The wave can be challenged only if its ID does not exceed the highest elite wave
                // recorded for the role.
                passedPermission = battleNormalSetVO.waveID <= RoleDataCenter.roleInfoData.roleWarBean.maxWaveEssence;
            }
            else
            {
                waveStateData = BattleFieldDataCenter.GetNightmareBattleWaveInfoByID(battleNormalSetVO.waveID);
                totalCanFightTimes = StaticDataCenter.GetConstVO().hardBattle;
                canFightTimes = totalCanFightTimes + RoleDataCenter.roleInfoData.roleWarBean.hardWaveBuyTimes - RoleDataCenter.roleInfoData.roleWarBean.hardWaveUseTimes;
                passedPermission = battleNormalSetVO.waveID <= RoleDataCenter.roleInfoData.roleWarBean.maxHardWave;
            }
            // A null state shows zero stars instead of throwing.
            SetWaveStar(waveStateData != null ? waveStateData.star : 0);


            jyAlreadyFightTimesObj.SetActive(passedPermission);
            lblJYPassNormalNotice.gameObject.SetActive(!passedPermission);
            // If battleLevelInfoVO is null, the notice keeps whatever text it had before.
            if (!passedPermission && battleLevelInfoVO != null)
            {
                //不可挑战消息的显示
                if (battleNormalSetVO.waveID < RoleDataCenter.roleInfoData.roleWarBean.maxWave)
                {
                    if (isEliteWave)
                    {
                        lblJYPassNormalNotice.text = StormLocalization.Get("FB_Wave_PassPreEliteCanFight");
                    }
                    else
                    {
                        lblJYPassNormalNotice.text = StormLocalization.Get("FB_Wave_PassPreNightmareCanFight");
                    }
                }
                else
                {
                        if (isEliteWave)
                        {
                            lblJYPassNormalNotice.text = string.Format(StormLocalization.Get("FB_Wave_PassNormalCanFight"), StormLocalization.Get(battleLevelInfoVO.levelInfoName));
                        }
                        else
                        {
                            lblJYPassNormalNotice.text = StormLocalization.Get("canOpenHardLevel");
                        }
                    
                }
            }

            // Two counters apply from here on: tempCanFightTimes is the wave's own limit, and
            // canFightTimes is the shared pool.
            if (passedPermission && waveStateData != null)
            {
                int tempCanFightTimes = battleNormalSetVO.rePlayTimes - waveStateData.num;
                int tempTotalCanTimes = battleNormalSetVO.rePlayTimes;
                lblJYAlreadyFightTimes.text = string.Format("{0}/{1}", tempCanFightTimes, tempTotalCanTimes);
                // Reset is shown only for elite waves when the wave's own count is used up but the
                // pool still has fights.
                btnJYReset.gameObject.SetActive(tempCanFightTimes <= 0 && canFightTimes > 0 && isEliteWave);

                // When both counts are exhausted the challenge button stays visible.
                // OnBtnFightClicked then shows the insufficient-times message.
                if (tempCanFightTimes <= 0 && canFightTimes <= 0)
                {
                    jyChallengeBtn.gameObject.SetActive(true);
                }
                else
                {
                    // In every other case the challenge and reset buttons are mutually exclusive.
                    jyChallengeBtn.gameObject.SetActive(passedPermission && !btnJYReset.gameObject.activeSelf);
                }

                // This button needs an elite wave, exactly 3 stars, the wave's own count above 0
                // and function 16 opened.
                btnJYSaoDang.gameObject.SetActive(isEliteWave && waveStateData.star == 3 && tempCanFightTimes > 0 && RoleDataCenter.IsFunctionOpened(16));
            }
            else
            {
                // Reached when the wave is not permitted, or when it is permitted but its state is
                // null.
                if (waveStateData != null)
                {
                    int tempCanFightTimes = battleNormalSetVO.rePlayTimes - waveStateData.num;
                    int tempTotalCanTimes = battleNormalSetVO.rePlayTimes;
                    lblJYAlreadyFightTimes.text = string.Format("{0}/{1}", tempCanFightTimes, tempTotalCanTimes);
                    // This path tests the pool count, where the permitted path above tests the
                    // per-wave count.
                    btnJYSaoDang.gameObject.SetActive(isEliteWave && waveStateData.star == 3 && canFightTimes > 0 && RoleDataCenter.IsFunctionOpened(16));
                }
                // Challenge is visible only if the wave is permitted. On this path that means the
                // state lookup returned null.
                jyChallengeBtn.gameObject.SetActive(passedPermission);
            }
        }

        // Called last so the run count uses the waveStateData fetched above.
        ShowJingLi();
    }

    /// <summary>
    /// Stores the open arguments and loads the wave template. Opening in PVP mode clears the static
    /// flag first.
    /// </summary>
    private void SetInfo(bool ispvp, int levelID, int waveID)
    {
        if (ispvp)
        {
            isGoingToPvpInPve = false;
        }
        isPVP = ispvp;
        curlevelID = levelID;
        curwaveID = waveID;
        SetBattleNormalSetInfo(StaticDataCenter.GetBattleNormalTemplate(waveID));
    }

    /// <summary>
    /// Fills every part of the panel that depends only on static templates: title, description,
    /// cost, the fixed reward slots and the spoils grid.
    /// </summary>
    private void SetBattleNormalSetInfo(BattleNormalSetVO battleNormalSet)
    {
        battleNormalSetVO = battleNormalSet;

        // The list is reused across opens and cleared so spoils from the previous wave do not pile
        // up.
        if (battleSpoilsDataList == null)
        {
            battleSpoilsDataList = new List<BattleSpoilsTemplateVO>();
        }
        battleSpoilsDataList.Clear();
        // Spoil IDs are comma separated, and empty entries are dropped, so "101,,102," gives
        // ["101","102"]. int.Parse throws FormatException on any non-numeric entry.
        string[] spoilStr = battleNormalSetVO.spoils.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
        if (spoilStr != null || spoilStr.Length != 0)
        {
            foreach (var v in spoilStr)
            {
                int spoilID = int.Parse(v);
                BattleSpoilsTemplateVO battleSpoilsVo = StaticDataCenter.GetBattleSpoilsTemplate(spoilID);
                // IDs with no spoils template are skipped silently.
                if (battleSpoilsVo != null)
                {
                    battleSpoilsDataList.Add(battleSpoilsVo);
                }
            }
        }
        // The level template ID is the wave ID divided by 100 with integer division, so 10305
        // gives 103.
        battleLevelInfoVO = StaticDataCenter.GetBattleLevelInfoTemplate(battleNormalSetVO.waveID / 100);

        // Title is the localized level name and wave name joined by a dot.
        lblName.text = StormLocalization.Get(battleLevelInfoVO.levelInfoName) + "." + StormLocalization.Get(battleNormalSet.levelInfoName);
        lblDes.text = StormLocalization.Get(battleLevelInfoVO.levelInfoDesc);

        ShowAwardCtrlArray(battleNormalSet);
  
        lblResumeTili.text = battleNormalSet.powerCast.ToString();
        objConsumeTili.SetActive(battleNormalSet.powerCast != 0);

        List<RewardData> rewardLst = new List<RewardData>();
        if (battleSpoilsDataList == null)
        { return; }
        // Item counts are shown only when isXtreme is 4. Every other mode passes 0 as the count.
        bool showSpoils=(battleNormalSetVO.isXtreme == 4);
        foreach (BattleSpoilsTemplateVO vo in battleSpoilsDataList)
        {
            // Each spoils template has ten item slots. A type of 0 marks an empty slot. A kind and
            // ID pair already in the list is skipped, so only its first occurrence, with that
            // occurrence's count, is kept.
            if (vo.item1Type != 0 && !IsItemExist(rewardLst, vo.item1Type, vo.item1ID))
            {
                RewardData rewardVo = new RewardData();
                rewardVo.rewardKind = vo.item1Type;
                rewardVo.rewardId = vo.item1ID;
                rewardVo.rewardCount = showSpoils ? vo.item1Count:0;
                rewardLst.Add(rewardVo);
            }
            if (vo.item2Type != 0 && !IsItemExist(rewardLst, vo.item2Type, vo.item2ID))
            {
                RewardData rewardVo = new RewardData();
                rewardVo.rewardKind = vo.item2Type;
                rewardVo.rewardId = vo.item2ID;
                rewardVo.rewardCount = showSpoils ? vo.item2Count : 0;
                rewardLst.Add(rewardVo);
            }
            if (vo.item3Type != 0 && !IsItemExist(rewardLst, vo.item3Type, vo.item3ID))
            {
                RewardData rewardVo = new RewardData();
                rewardVo.rewardKind = vo.item3Type;
                rewardVo.rewardId = vo.item3ID;
                rewardVo.rewardCount = showSpoils ? vo.item3Count : 0;
                rewardLst.Add(rewardVo);
            }
            if (vo.item4Type != 0 && !IsItemExist(rewardLst, vo.item4Type, vo.item4ID))
            {
                RewardData rewardVo = new RewardData();
                rewardVo.rewardKind = vo.item4Type;
                rewardVo.rewardId = vo.item4ID;
                rewardVo.rewardCount = showSpoils ? vo.item4Count : 0;
                rewardLst.Add(rewardVo);
            }
            if (vo.item5Type != 0 && !IsItemExist(rewardLst, vo.item5Type, vo.item5ID))
            {
                RewardData rewardVo = new RewardData();
                rewardVo.rewardKind = vo.item5Type;
                rewardVo.rewardId = vo.item5ID;
                rewardVo.rewardCount = showSpoils ? vo.item5Count : 0;
                rewardLst.Add(rewardVo);
            }
            if (vo.item6Type != 0 && !IsItemExist(rewardLst, vo.item6Type, vo.item6ID))
            {
                RewardData rewardVo = new RewardData();
                rewardVo.rewardKind = vo.item6Type;
                rewardVo.rewardId = vo.item6ID;
                rewardVo.rewardCount = showSpoils ? vo.item6Count : 0;
                rewardLst.Add(rewardVo);
            }
            if (vo.item7Type != 0 && !IsItemExist(rewardLst, vo.item7Type, vo.item7ID))
            {
                RewardData rewardVo = new RewardData();
                rewardVo.rewardKind = vo.item7Type;
                rewardVo.rewardId = vo.item7ID;
                rewardVo.rewardCount = showSpoils ? vo.item7Count : 0;
                rewardLst.Add(rewardVo);
            }
            if (vo.item8Type != 0 && !IsItemExist(rewardLst, vo.item8Type, vo.item8ID))
            {
                RewardData rewardVo = new RewardData();
                rewardVo.rewardKind = vo.item8Type;
                rewardVo.rewardId = vo.item8ID;
                rewardVo.rewardCount = showSpoils ? vo.item8Count : 0;
                rewardLst.Add(rewardVo);
            }
            if (vo.item9Type != 0 && !IsItemExist(rewardLst, vo.item9Type, vo.item9ID))
            {
                RewardData rewardVo = new RewardData();
                rewardVo.rewardKind = vo.item9Type;
                rewardVo.rewardId = vo.item9ID;
                rewardVo.rewardCount = showSpoils ? vo.item9Count : 0;
                rewardLst.Add(rewardVo);
            }
            if (vo.item10Type != 0 && !IsItemExist(rewardLst, vo.item10Type, vo.item10ID))
            {
                RewardData rewardVo = new RewardData();
                rewardVo.rewardKind = vo.item10Type;
                rewardVo.rewardId = vo.item10ID;
                rewardVo.rewardCount = showSpoils ? vo.item10Count : 0;
                rewardLst.Add(rewardVo);
            }
        }
        // The grid is filled first, and the scroll view is then reset so the new list starts at
        // its beginning.
        awardGrid.ShowAwards(rewardLst);
        awardScrollView.ResetPosition();
    }

    /// <summary>
    /// Fills the three fixed slots in order: money, role level times powerCast, then exp. Zero
    /// values are skipped, so later entries move left. For example money 0, level 20 and powerCast
    /// 6 give slot 0 kind 4 with count 120, slot 1 exp, and slot 2 hidden.
    /// </summary>
    public void ShowAwardCtrlArray(BattleNormalSetVO battleNormalSet)
    {
        bool[] isShowArray = new bool[] { false, false, false };
        List<RewardData> rewardLst = new List<RewardData>();
        RewardData moneyData = null;
        if (battleNormalSet.money != 0)
        {
            moneyData = new RewardData();
            moneyData.rewardKind = 1;
            moneyData.rewardCount = battleNormalSet.money;
            rewardLst.Add(moneyData);
        }

        // The product is nonzero only when both the role level and powerCast are nonzero.
        if (RoleDataCenter.roleInfoData.roleInfoBean.lv * battleNormalSet.powerCast != 0)
        {
            moneyData = new RewardData();
            moneyData.rewardKind = 4;
            moneyData.rewardCount = RoleDataCenter.roleInfoData.roleInfoBean.lv * battleNormalSet.powerCast;
            rewardLst.Add(moneyData);
        }
        if (battleNormalSet.exp != 0)
        {
            moneyData = new RewardData();
            moneyData.rewardKind = 3;
            moneyData.rewardCount = battleNormalSet.exp;
            rewardLst.Add(moneyData);
        }

        // Bounded by both lengths, so a fourth reward would be dropped. With the three sources
        // above that cannot happen.
        for (int i = 0; (i < rewardLst.Count) && (i < awardCtrlArray.Length); i++)
        {
            RewardData rewardVo = rewardLst[i];
            awardCtrlArray[i].gameObject.SetActive(true);
            awardCtrlArray[i].SetInfo(rewardVo.rewardId, rewardVo.rewardKind, rewardVo.rewardCount);
            isShowArray[i] = true;
        }
        // Second pass hides every slot not filled this time, including ones left active by a
        // previous wave.
        for (int i = 0; i < isShowArray.Length; i++)
        {
            awardCtrlArray[i].gameObject.SetActive(isShowArray[i]);
        }
    }

    /// <summary>
    /// Linear search on kind and ID together. A null list counts as containing nothing.
    /// </summary>
    public bool IsItemExist(List<RewardData> rewardLst, int itemType, int itemID)
    {
        if (rewardLst == null)
        { return false; }
        foreach (RewardData vo in rewardLst)
        {
            if (vo.rewardKind == itemType && vo.rewardId == itemID)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Single-run handler. It first requires function 16, and shows that function template's
    /// clickTips if it is not opened. Then, for each mode, it checks the remaining count, requires
    /// 3 stars and compares powerCast with physical strength, opening the buy panel if strength is
    /// short. Only then does it send CG_War_Start with a first argument of 1 and mark
    /// FbSaoDangResultpanel as opened.
    /// </summary>
    public void OnBtnSaoDangClicked()
    {
        if (!RoleDataCenter.IsFunctionOpened(16))
        {
            NewFunctionTemplateVO vo = NewFunctionTemplateVODataCenter.GetTemplateVO(16, true);
            MUtils.ShowNotice(StormLocalization.Get(vo.clickTips));
            return;
        }
        if (battleNormalSetVO != null)
        {
            if (battleNormalSetVO.isXtreme < 3)
            {
                // A star count of 0 and a count of 1 or 2 get different notices. Both return
                // before any request is sent.
                if (waveStateData.star < 3)
                {
                    if (waveStateData.star == 0)
                    {
                        MUtils.ShowNotice(StormLocalization.Get("Fb_Wave_Please_Pass_Level"), gameObject, string.Empty, string.Empty, string.Empty, string.Empty);
                    }
                    else
                    {
                        MUtils.ShowNotice(StormLocalization.Get("Fb_Wave_3Star_Can_SaoDang"), gameObject, string.Empty, string.Empty, string.Empty, string.Empty);
                    }
                    return;
                }
                int canFightTimes = battleNormalSetVO.rePlayTimes - waveStateData.num;
                if (canFightTimes > 0)
                {
                    // One run costs powerCast, which must not exceed the player's current physical
                    // value.
                    if (battleNormalSetVO.powerCast > RoleDataCenter.strengthEnergyInfo.physical)
                    {
                        UIPanelManagerMainCity.GetInstance().OpenPanel("StrengthEnergyBuyPanel", 5);
                    }
                    else
                    {
                        // 扫荡
                        WarCGMessage.CG_War_Start(1, battleNormalSetVO.waveID, 1);
                        FbSaoDangResultpanel.isOpened = true;
                    }
                }
                else
                {
                    UIPopTipsManager.PopText(StormLocalization.Get("Fb_Wave_FightTimes_NotEnough"), true, "ffffff");
                }
            }
            else if (battleNormalSetVO.isXtreme == 3)
            {

                // Only the shared pool is checked here, not the wave's own rePlayTimes. The test
                // matches canFightTimes > 0 in UpdatewaveStateInfo.
                if (RoleDataCenter.roleInfoData.roleWarBean.eliteWaveUseTimes <
                    (StaticDataCenter.GetConstVO().eliteBattle+RoleDataCenter.roleInfoData.roleWarBean.eleteWaveBuyTimes))
                {

                    if (waveStateData.star < 3)
                    {
                        if (waveStateData.star == 0)
                        {
                            MUtils.ShowNotice(StormLocalization.Get("Fb_Wave_Please_Pass_Level"), gameObject, string.Empty, string.Empty, string.Empty, string.Empty);
                        }
                        else
                        {
                            MUtils.ShowNotice(StormLocalization.Get("Fb_Wave_3Star_Can_SaoDang"), gameObject, string.Empty, string.Empty, string.Empty, string.Empty);
                        }
                        return;
                    }
                    if (battleNormalSetVO.powerCast > RoleDataCenter.strengthEnergyInfo.physical)
                    {
                        UIPanelManagerMainCity.GetInstance().OpenPanel("StrengthEnergyBuyPanel", 5);
                    }
                    else
                    {
                        WarCGMessage.CG_War_Start(1, battleNormalSetVO.waveID, 1);
                        FbSaoDangResultpanel.isOpened = true;
                    }
                }
                else
                {
                    UIPopTipsManager.PopText(StormLocalization.Get("Fb_Wave_FightTimes_NotEnough"), true, "ffffff");
                }
            }
            else if (battleNormalSetVO.isXtreme == 4)
            {
                // Same pool test as the elite branch, using the hard constant, hard buy times and
                // hard use times.
                if (RoleDataCenter.roleInfoData.roleWarBean.hardWaveUseTimes <
                     StaticDataCenter.GetConstVO().hardBattle + RoleDataCenter.roleInfoData.roleWarBean.hardWaveBuyTimes)
                {

                    if (waveStateData.star < 3)
                    {
                        if (waveStateData.star == 0)
                        {
                            MUtils.ShowNotice(StormLocalization.Get("Fb_Wave_Please_Pass_Level"), gameObject, string.Empty, string.Empty, string.Empty, string.Empty);
                        }
                        else
                        {
                            MUtils.ShowNotice(StormLocalization.Get("Fb_Wave_3Star_Can_SaoDang"), gameObject, string.Empty, string.Empty, string.Empty, string.Empty);
                        }
                        return;
                    }
                    if (battleNormalSetVO.powerCast > RoleDataCenter.strengthEnergyInfo.physical)
                    {
                        UIPanelManagerMainCity.GetInstance().OpenPanel("StrengthEnergyBuyPanel", 5);
                    }
                    else
                    {
                        WarCGMessage.CG_War_Start(1, battleNormalSetVO.waveID, 1);
                        FbSaoDangResultpanel.isOpened = true;
                    }
                }
                else
                {
                    UIPopTipsManager.PopText(StormLocalization.Get("Fb_Wave_FightTimes_NotEnough"), true, "ffffff");
                }

            }
        }
    }

    /// <summary>
    /// Multi-run handler. It also requires the VIP privilege template at vipLv + 1 to exist with
    /// vip5Sao equal to 1, and shows FB_SD5_OPEN otherwise. After the same star and count checks it
    /// sends CG_War_Sweeps with the count ShowJingLi computed.
    /// </summary>
    public void OnBtnSaoDang5TimesClicked()
    {

        if (!RoleDataCenter.IsFunctionOpened(16))
        {
            NewFunctionTemplateVO vo = NewFunctionTemplateVODataCenter.GetTemplateVO(16, true);
            MUtils.ShowNotice(StormLocalization.Get(vo.clickTips));
            return;
        }
         VipPrivilegeTemplateVO vipPrivilegeVo= VipPrivilegeTemplateVODataCenter.GetTemplateVO(RoleDataCenter.roleInfoData.roleInfoBean.vipLv + 1, false);
        if (vipPrivilegeVo != null && vipPrivilegeVo.vip5Sao == 1)
        {
            if (battleNormalSetVO != null)
            {
                if (battleNormalSetVO.isXtreme < 3)
                {
                    if (waveStateData.star < 3)
                    {
                        if (waveStateData.star == 0)
                        {
                            MUtils.ShowNotice(StormLocalization.Get("Fb_Wave_Please_Pass_Level"), gameObject, string.Empty, string.Empty, string.Empty, string.Empty);
                        }
                        else
                        {
                            MUtils.ShowNotice(StormLocalization.Get("Fb_Wave_3Star_Can_SaoDang"), gameObject, string.Empty, string.Empty, string.Empty, string.Empty);
                        }
                        return;
                    }
                    int canFightTimes = battleNormalSetVO.rePlayTimes - waveStateData.num;
                    if (canFightTimes > 0)
                    {
                        // A count of 0 from ShowJingLi, for example when the state lookup returned
                        // null, is reported as not enough fights.
                        if (SaoDangTimes != 0)
                        {
                            // Total cost is powerCast times the count, so powerCast 6 with 5 runs
                            // needs 30 physical.
                            if (battleNormalSetVO.powerCast * saoDangTimes > RoleDataCenter.strengthEnergyInfo.physical)
                            {
                                UIPanelManagerMainCity.GetInstance().OpenPanel("StrengthEnergyBuyPanel", 5);
                            }
                            else
                            {
                                //扫荡
                                WarCGMessage.CG_War_Sweeps(1, battleNormalSetVO.waveID, SaoDangTimes);
                                FbSaoDangResultpanel.isOpened = true;
                            }
                        }
                        else
                        {
                            UIPopTipsManager.PopText(StormLocalization.Get("Fb_Wave_FightTimes_NotEnough"), true, "ffffff");
                        }
                    }
                    else
                    {
                        UIPopTipsManager.PopText(StormLocalization.Get("Fb_Wave_FightTimes_NotEnough"), true, "ffffff");
                    }


                }
                else if (battleNormalSetVO.isXtreme == 3)
                {
                    // Pool check for elite waves. The per-wave limit is not consulted in this
                    // handler.
                    if (RoleDataCenter.roleInfoData.roleWarBean.eliteWaveUseTimes <
                      StaticDataCenter.GetConstVO().eliteBattle + RoleDataCenter.roleInfoData.roleWarBean.eleteWaveBuyTimes)
                    {
                        if (waveStateData.star < 3)
                        {
                            if (waveStateData.star == 0)
                            {
                                MUtils.ShowNotice(StormLocalization.Get("Fb_Wave_Please_Pass_Level"), gameObject, string.Empty, string.Empty, string.Empty, string.Empty);
                            }
                            else
                            {
                                MUtils.ShowNotice(StormLocalization.Get("Fb_Wave_3Star_Can_SaoDang"), gameObject, string.Empty, string.Empty, string.Empty, string.Empty);
                            }
                            return;
                        }
                        if (SaoDangTimes != 0)
                        {
                            if (battleNormalSetVO.powerCast * saoDangTimes > RoleDataCenter.strengthEnergyInfo.physical)
                            {
                                UIPanelManagerMainCity.GetInstance().OpenPanel("StrengthEnergyBuyPanel", 5);
                            }
                            else
                            {
                                WarCGMessage.CG_War_Sweeps(1, battleNormalSetVO.waveID, SaoDangTimes);
                                FbSaoDangResultpanel.isOpened = true;
                            }
                        }
                        else
                        {
                            UIPopTipsManager.PopText(StormLocalization.Get("Fb_Wave_FightTimes_NotEnough"), true, "ffffff");
                        }
                    }
                    else
                    {
                        UIPopTipsManager.PopText(StormLocalization.Get("Fb_Wave_FightTimes_NotEnough"), true, "ffffff");
                    }
                }
                else if (battleNormalSetVO.isXtreme == 4)
                {
                    // Pool check for the isXtreme 4 mode, using the hard counters.
                    if (RoleDataCenter.roleInfoData.roleWarBean.hardWaveUseTimes <
                     StaticDataCenter.GetConstVO().hardBattle + RoleDataCenter.roleInfoData.roleWarBean.hardWaveBuyTimes)
                    {

                        if (waveStateData.star < 3)
                        {
                            if (waveStateData.star == 0)
                            {
                                MUtils.ShowNotice(StormLocalization.Get("Fb_Wave_Please_Pass_Level"), gameObject, string.Empty, string.Empty, string.Empty, string.Empty);
                            }
                            else
                            {
                                MUtils.ShowNotice(StormLocalization.Get("Fb_Wave_3Star_Can_SaoDang"), gameObject, string.Empty, string.Empty, string.Empty, string.Empty);
                            }
                            return;
                        }
                        if (SaoDangTimes != 0)
                        {
                            if (battleNormalSetVO.powerCast * saoDangTimes > RoleDataCenter.strengthEnergyInfo.physical)
                            {
                                UIPanelManagerMainCity.GetInstance().OpenPanel("StrengthEnergyBuyPanel", 5);
                            }
                            else
                            {
                                WarCGMessage.CG_War_Sweeps(1, battleNormalSetVO.waveID, SaoDangTimes);
                                FbSaoDangResultpanel.isOpened = true;
                            }
                        }
                        else
                        {
                            UIPopTipsManager.PopText(StormLocalization.Get("Fb_Wave_FightTimes_NotEnough"), true, "ffffff");
                        }
                    }
                    else
                    {
                        UIPopTipsManager.PopText(StormLocalization.Get("Fb_Wave_FightTimes_NotEnough"), true, "ffffff");
                    }
                }
            }
        }
        else
        {
            UIPopTipsManager.PopText(StormLocalization.Get("FB_SD5_OPEN"), true, "ffffff");
        }
    }

    /// <summary>
    /// Starts a normal fight with a first argument of 0 and a count of 1, after the same count and
    /// physical strength checks as the other handlers.
    /// </summary>
    public void OnBtnFightClicked()
    {
        if (battleNormalSetVO != null)
        {
            if (battleNormalSetVO.isXtreme < 3)
            {
                int canFightTimes = battleNormalSetVO.rePlayTimes - waveStateData.num;
                if (canFightTimes > 0)
                {
                    if (battleNormalSetVO.powerCast > RoleDataCenter.strengthEnergyInfo.physical)
                    {
                        UIPanelManagerMainCity.GetInstance().OpenPanel("StrengthEnergyBuyPanel", 5);
                    }
                    else
                    {
                       
                        // In PVP mode the PVE type, the static flag and Main.waveID are all set
                        // before the start request is sent.
                        if (isPVP)
                        {
                            PvpDataCenter.pvpType = EmPVPType.PVE;
                            isGoingToPvpInPve = true;
                            Main.waveID = battleNormalSetVO.waveID;
                        }
                        WarCGMessage.CG_War_Start(0, battleNormalSetVO.waveID, 1);
                    }
                }
                else
                {
                    UIPopTipsManager.PopText(StormLocalization.Get("Fb_Wave_FightTimes_NotEnough"), true, "ffffff");
                }
            }
            else if (battleNormalSetVO.isXtreme == 3)
            {
                //精英副本
                if (RoleDataCenter.roleInfoData.roleWarBean.eliteWaveUseTimes <
                    (StaticDataCenter.GetConstVO().eliteBattle + RoleDataCenter.roleInfoData.roleWarBean.eleteWaveBuyTimes))
                {
                    // The elite per-wave limit is enforced only when a state object exists.
                    // Without one, the pool check alone decides.
                    if (waveStateData != null)
                    {
                        int canFightTimes = battleNormalSetVO.rePlayTimes - waveStateData.num;
                        if (canFightTimes <= 0)
                        {
                            UIPopTipsManager.PopText(StormLocalization.Get("Fb_Wave_FightTimes_NotEnough"), true, "ffffff");
                            return;
                        }
                    }
                    {
                        if (battleNormalSetVO.powerCast > RoleDataCenter.strengthEnergyInfo.physical)
                        {
                            UIPanelManagerMainCity.GetInstance().OpenPanel("StrengthEnergyBuyPanel", 5);
                        }
                        else
                        {
                            //精英副本开始战斗
                            WarCGMessage.CG_War_Start(0, battleNormalSetVO.waveID, 1);
                        }
                    }
                }
                else
                {
                    // Elite uses a different message key from the other two modes when the pool is
                    // exhausted.
                    UIPopTipsManager.PopText(StormLocalization.Get("fb_num_insufficient"), true, "ffffff");
                }
            }
            else if (battleNormalSetVO.isXtreme == 4)
            {
                // For isXtreme 4 only the pool and physical strength are checked before starting.
                if (RoleDataCenter.roleInfoData.roleWarBean.hardWaveUseTimes <
                     StaticDataCenter.GetConstVO().hardBattle + RoleDataCenter.roleInfoData.roleWarBean.hardWaveBuyTimes)
                {

                    if (battleNormalSetVO.powerCast > RoleDataCenter.strengthEnergyInfo.physical)
                    {
                        UIPanelManagerMainCity.GetInstance().OpenPanel("StrengthEnergyBuyPanel", 5);
                    }
                    else
                    {
                        WarCGMessage.CG_War_Start(0, battleNormalSetVO.waveID, 1);
                    }
                }
                else
                {
                    UIPopTipsManager.PopText(StormLocalization.Get("Fb_Wave_FightTimes_NotEnough"), true, "ffffff");
                }
            }
        }
    }

    /// <summary>
    /// Both reset buttons open the same reset panel with the current level and wave IDs and a
    /// trailing 1.
    /// </summary>
    public void OnPTResetBtnClicked()
    {
        UIPanelManagerMainCity.GetInstance().OpenPanel("FbResetUIPanel", curlevelID, curwaveID, 1);
    }

    public void OnJYResetBtnClicked()
    {
        UIPanelManagerMainCity.GetInstance().OpenPanel("FbResetUIPanel", curlevelID, curwaveID, 1);
    }

    /// <summary>
    /// Opens the lineup panel with no arguments.
    /// </summary>
    public void OnBuZhengBtnClicked()
    {
        UIPanelManagerMainCity.GetInstance().OpenPanel("ArenaLineUpPanel");
    }
}
