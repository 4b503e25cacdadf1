/*
 * Shows one star reward box of a chapter: the items it gives, and whether it can be claimed, is
 * already claimed or is still out of reach. _OnOpen stores the mode flags, star requirement,
 * chapter id, reward tier and initial state through SetInfo, then registers UpdateAward with the
 * data center for the mode's data type; _OnClose removes it from all three types. Each callback
 * counts stars from the wave list and checks the gift list for this tier. It sets AwardState and
 * calls SetInfo again to rebuild the reward grid. Clicking the get button sends the mode's claim
 * message and closes the panel.
 */
using UnityEngine;
using System.Collections.Generic;

public class FbStarAwardUIpanel : UIPanelCtrlBase
{
    public UIButton btnGetAward;
    public UIButton btnCanNotGetAward;

    public UILabel lblGetAward;
    public UILabel lblCanNotGetAward;
    public AwardGridCtrl awardGrid;

    /// <summary>
    /// SetInfo fills only one of levelInfo and chapterTempVO: the chapter template in elite or
    /// nightmare mode, the level template otherwise.
    /// </summary>
    private BattleLevelInfoVO levelInfo = null;
    private BattleChapterTemplateVO chapterTempVO = null;
    private bool isElite;
    private bool isNightmare;
    private int curRequireNum;
    private int curLevelID;

    private EmAwardLevel awardLevel;

    private EmAwardState awardState;
    /// <summary>
    /// Each state writes the same text to both labels and shows exactly one of the two buttons;
    /// only CAN_GET shows btnGetAward.
    /// </summary>
    public EmAwardState AwardState 
    {
        get
        {
            return awardState;
        }
        set
        {
            awardState = value;
            switch (awardState)
            {
                case EmAwardState.CAN_NOT_GET:
                    lblGetAward.text = StormLocalization.Get("FB_Award_NotReach");
                    lblCanNotGetAward.text = StormLocalization.Get("FB_Award_NotReach");
                    btnGetAward.gameObject.SetActive(false);
                    btnCanNotGetAward.gameObject.SetActive(true);
                    break;

                case EmAwardState.CAN_GET:
                    lblGetAward.text = StormLocalization.Get("FB_Award_CanGet");
                    lblCanNotGetAward.text = StormLocalization.Get("FB_Award_CanGet");
                    btnGetAward.gameObject.SetActive(true);
                    btnCanNotGetAward.gameObject.SetActive(false);
                    break;

                case EmAwardState.ALREADY_GET:
                    lblGetAward.text = StormLocalization.Get("FB_Award_AlreadyGet");
                    lblCanNotGetAward.text = StormLocalization.Get("FB_Award_AlreadyGet");
                    btnGetAward.gameObject.SetActive(false);
                    btnCanNotGetAward.gameObject.SetActive(true);
                    break;
            }
        }
    }

	protected override void _OnOpen (params object[] obj)
	{
        // obj[4] and obj[5] arrive as ints and are cast to the enums; SetInfo runs first so that
        // isElite and isNightmare pick the data type to listen on.
        SetInfo((bool)obj[0],(bool)obj[1], (int)obj[2], (int)obj[3], (EmAwardLevel)((int)obj[4]), (EmAwardState)((int)obj[5]));
        RequestDataFromDataCenter(true);
	}

    protected override void _OnClose()
    {
        RequestDataFromDataCenter(false);
    }

    /// <summary>
    /// request data from datacenter
    /// </summary>
    /// <param name="active">true is register request, or will remove the request</param>
    private void RequestDataFromDataCenter(bool active)
    {
        if (active)
        {
            if (isElite)
            {
                // Elite mode listens on the special wave gift type, while normal mode listens on
                // BATTLE_FIELD_LEVEL_INFO; both then read their data in UpdateAward.
                DynamicDataCenter.RequestData(EmDataType.BATTLE_FIELD_SPECIAL_WAVE_GIFT, UpdateAward, true);

            }
            else if (isNightmare)
            {
                DynamicDataCenter.RequestData(EmDataType.BATTLE_FIELD_NIGHTMARE_WAVE_GIFT, UpdateAward, true);
            }
            else
            {
                DynamicDataCenter.RequestData(EmDataType.BATTLE_FIELD_LEVEL_INFO, UpdateAward, true);
            }
        }
        else
        {
            // All three types are removed whatever the mode, so closing needs no record of which
            // one was registered.
            DynamicDataCenter.RemoveCallBack(EmDataType.BATTLE_FIELD_LEVEL_INFO, UpdateAward);
            DynamicDataCenter.RemoveCallBack(EmDataType.BATTLE_FIELD_SPECIAL_WAVE_GIFT, UpdateAward);
            DynamicDataCenter.RemoveCallBack(EmDataType.BATTLE_FIELD_NIGHTMARE_WAVE_GIFT, UpdateAward);
        }
    }

    private void UpdateAward(params object[] objs)
    {
        if (isElite)
        {
            
            // curLevelID is used as the chapter id for these lookups; a missing gift record passes
            // null, which UpdateButtonState treats as nothing claimed.
            EliteWaveGiftInfo eliteWaveGift = BattleFieldDataCenter.GetEliteWaveGiftInfo(curLevelID);


            UpdateButtonState(eliteWaveGift==null? null : eliteWaveGift.giftInfoList,BattleFieldDataCenter.GetEliteWaveInfoLstByChapterID(curLevelID),true, false);
        }
        else if(isNightmare)
        {
            EliteWaveGiftInfo eliteWaveGift = BattleFieldDataCenter.GetNightmareWaveGiftInfo(curLevelID);
            UpdateButtonState(eliteWaveGift == null ? null : eliteWaveGift.giftInfoList, BattleFieldDataCenter.GetNightmareWaveInfoLstByChapterID(curLevelID), false, true);
        }
        else
        {
             // Normal mode reads both lists from the level's entry in battleFieldLevelInfoList
             // instead of separate gift and wave lookups.
             GC_War_Info_Msg specialwaveinfo = BattleFieldDataCenter.battleFieldLevelInfoList[curLevelID];
             UpdateButtonState(specialwaveinfo.GiftInfoList, specialwaveinfo.WaveInfoList, false, false);
        }
    }

    private void UpdateButtonState(List<GiftInfo> GiftInfoList, List<WaveInfo> WaveInfoList, bool iselite, bool isnightmare)
    {
        // 是否已经领取
        bool isGetAward = false;
        if (GiftInfoList != null)
        {
            // 查看是否领取
            foreach (GiftInfo gift in GiftInfoList)
            {
                // A gift whose id equals the tier's number marks this tier as claimed.
                if (gift.giftId == (int)awardLevel)
                {
                    isGetAward = true;
                }
            }
        }

        // Only waves that are non-null and have a template add their star value; for example,
        // waves with 3, 2 and 3 stars give 8.
        int curStarNum = 0;
        // 星星数目的计算是根据波的数目来计算的
        foreach (WaveInfo wave in WaveInfoList)
        {
            if (wave != null)
            {
                BattleNormalSetVO normalSetVo = StaticDataCenter.GetBattleNormalTemplate(wave.waveId);
                if (normalSetVo != null)
                {
                    curStarNum += wave.star;
                }
            }
        }

        // 查看当前章节星数 判断领取按钮是否可用
        if (isGetAward)
        {
            // 已经领取
            AwardState = EmAwardState.ALREADY_GET;
        }
        else if (curStarNum >= curRequireNum)
        {
            AwardState = EmAwardState.CAN_GET;
        }
        else
        {
            AwardState = EmAwardState.CAN_NOT_GET;
        }

        // SetInfo is called again with the same values so the template is reloaded and the grid
        // redrawn after the state change.
        SetInfo(iselite, isnightmare, curRequireNum, curLevelID, awardLevel, AwardState);
    }

	public void SetInfo(bool iselite,bool isnightware ,int requireNum, int levelID ,EmAwardLevel level, EmAwardState state)
	{
        isElite = iselite;
        isNightmare = isnightware;
        curRequireNum = requireNum;
        curLevelID = levelID;
        awardLevel = level;
        AwardState = state;
        if (isElite || isNightmare)
        {
            chapterTempVO = BattleFieldDataCenter.GetBattleChapterTemplateVO(levelID, isElite);
        }
        else
        {
            levelInfo = StaticDataCenter.GetBattleLevelInfoTemplate(levelID);
        }

        if ((!isElite && levelInfo != null) || ((!isNightmare && levelInfo != null))  || ((isElite || isNightmare) && chapterTempVO != null))
        {
            string rewardString = null;
            // The tier is cast to StarAwardLevel to pick starGift1, 2 or 3 from whichever template
            // is loaded.
            switch ((StarAwardLevel)level)
            {
                case StarAwardLevel.Level1:
                    if (isElite || isNightmare)
                    {
                        rewardString = chapterTempVO.starGift1;
                    }
                    else
                    {
                        rewardString = levelInfo.starGift1;
                    }
                    break;
                case StarAwardLevel.Level2:
                    if (isElite || isNightmare)
                    {
                        rewardString = chapterTempVO.starGift2;
                    }
                    else
                    {
                        rewardString = levelInfo.starGift2;
                    }
                    break;
                case StarAwardLevel.Level3:
                    if (isElite || isNightmare)
                    {
                        rewardString = chapterTempVO.starGift3;
                    }
                    else
                    {
                        rewardString = levelInfo.starGift3;
                    }
                    break;
            }

            // The reward string holds entries separated by '|', each "kind,id,count" separated by
            // ','; for example, "1,100,5|2,7,1" gives two rewards, the first with kind 1, id 100
            // and count 5. Empty pieces are dropped, and each entry needs three integer fields for
            // the parsing below.
            string[] rewards = rewardString.Split(new char[] { '|' },System.StringSplitOptions.RemoveEmptyEntries);
            List<RewardData> awards = new List<RewardData>();
            for (int k=0;k<rewards.Length;k++)
            {
                string[] reward = rewards[k].Split(new char[]{','},System.StringSplitOptions.RemoveEmptyEntries);
                RewardData rewardData = new RewardData();
                rewardData.rewardKind = int.Parse(reward[0]);
                rewardData.rewardId = int.Parse(reward[1]);
                rewardData.rewardCount = int.Parse(reward[2]);
                awards.Add(rewardData);
            }

            awardGrid.ShowAwards(awards);
        }
	}

    public void OnBtnGetStarAwardClicked()
    {
        // The box open effect plays on the level panel before the claim is sent, and the panel
        // closes right after sending without waiting for a reply.
        UIFbLevelPanel.instance.PlayAwardBoxOpenEffect();
        if (isElite)
        {
            // Elite and nightmare claims send the chapter template's levelID, and normal claims
            // send the level template's.
            WarCGMessage.CG_EliteWar_getReward(chapterTempVO.levelID, (int)awardLevel, true);
        }
        else if (isNightmare)
        {
            WarCGMessage.CG_HardWave_getReward(chapterTempVO.levelID, (int)awardLevel, true);
        }
        else
        {
            WarCGMessage.CG_War_getReward(levelInfo.levelID, (int)awardLevel, true);
        }
        this.CloseClick();
    }
}
