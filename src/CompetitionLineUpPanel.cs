/*
 * Lineup editor for the competition, built on the arena lineup panel. tempUpHeroArray holds the
 * edited lineup and orgUpHeroArray the saved one, both indexed by position from 1. _OnOpen loads
 * the slot count, placed heroes and hero list from CompetitionDataCenter, and IsFormationChanged
 * compares the two arrays to enable saving. SaveFormation checks for changes, an empty lineup and
 * free slots, then SureFormation compacts the lineup and sends it as a signup or an update
 * depending on status. Closing during an adjustment status saves automatically.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

public class CompetitionLineUpPanel : ArenaLineUpPanel
{
	//-----------------------------------------------------------
	// Member Var
	//-----------------------------------------------------------
    public GameObject enabledSaveBtn;
    public GameObject disabledSaveBtn;
    public UICountDownTimer countDownCtrl;

    // instance
    public static CompetitionLineUpPanel instance;
	
	//-----------------------------------------------------------
	// Function
	//-----------------------------------------------------------

    protected override void _OnOpen(params object[] obj)
    {
        // instance
        instance = this;

        // Slots past the server's hero count are initialized as locked.
        maxHeroCount = CompetitionDataCenter.mainMsg.herocount;

        for (int i = 0; i < arenaUpHeroItemList.Count; i++)
        {
            arenaUpHeroItemList[i].Init(i + 1, i + 1 > maxHeroCount, draggedPortrait, this);
        }

        for (int i = 0; i < orgUpHeroArray.Length; i++)
        {
            // Both arrays are cleared before loading.
            orgUpHeroArray[i] = tempUpHeroArray[i] = 0;
        }

        // 根据服务器数据显示
        List<ArenaEmbattleInfo> myArenaEmbattleInfoList = CompetitionDataCenter.GetMyCurArenaHeroOn();
        foreach (ArenaEmbattleInfo oneInfo in myArenaEmbattleInfoList)
        {
            // Index 0 is not a position, so 0, negative or too large indexes are logged and
            // skipped.
            if (oneInfo.index <= 0 || oneInfo.index >= orgUpHeroArray.Length)
            {
                UnityEngine.Debug.LogError("Invalide positon: " + oneInfo.index);
                continue;
            }
            orgUpHeroArray[oneInfo.index] = tempUpHeroArray[oneInfo.index] = oneInfo.heroKey;
        }

        sortedHeroList.Clear();
        sortedHeroList.AddRange(CompetitionDataCenter.GetMyCurHeroDara());
        // The hero list is sorted by power.
        sortedHeroList.Sort(HeroDataCenter.SortHeroByPower);
        RefreshUpHeroList();
        RefreshHeroList();

        if (countDownCtrl != null)
        {
            countDownCtrl.StartCountDown(CompetitionDataCenter.GetCountDownTime(),
                                       gameObject,
                                       "TimeOver",
                                       UICountDownTimer.TimerType.SystemTime,
                                       0);
        }
    }

    public override void RefreshUpHeroList()
    {
        // During signup the base arena logic draws the slots; later statuses look heroes up in
        // CompetitionDataCenter's copy.
        if (CompetitionDataCenter.Status == EmCompetitionStatus.CONTEST_STATUS_SIGNUP)
        {
            base.RefreshUpHeroList();
            return;
        }

        upHeroCount = 0;
        for (int i = 1; i <= maxHeroCount; i++)
        {
            long heroKey = tempUpHeroArray[i];
            if (heroKey > 0)
            {
                ++upHeroCount;
                arenaUpHeroItemList[i - 1].SetData(CompetitionDataCenter.GetOneHeroData(heroKey));
            }
            else
            {
                arenaUpHeroItemList[i - 1].SetData(null);
            }
        }

        // Shows free slots over total: 5 slots with 3 heroes give "2/5".
        totalCount.text = string.Format("{0}/{1}", maxHeroCount - upHeroCount, maxHeroCount);
        IsFormationChanged();
    }

    //计时器结束
    private void TimeOver()
    {
    }

    protected override void _OnClose()
    {
        // Only adjustment statuses save on close, and SaveFormation still returns early when
        // nothing changed.
        if (CompetitionDataCenter.Status == EmCompetitionStatus.CONTEST_STATUS_AUDITION_ADJUSTMENT ||
            CompetitionDataCenter.Status == EmCompetitionStatus.CONTEST_STATUS_ELIMINATE_ADJUSTMENT)
        {
            SaveFormation();
        }
    }

    public override void SaveFormation()
    {
        if (!beChanged)
            return;

        if (upHeroCount <= 0)
        {
            UIPopTipsManager.PopText(StormLocalization.Get("Id_Arena_FormationCannotBeEmpty"), true);
            return;
        }

        // Free slots that could still be filled, limited by heroes owned but not placed. Example:
        // 5 slots, 3 placed and 4 owned gives min(2, 1) = 1, so a notice offers to save anyway
        // through SureFormation. The status check below is skipped then, but SureFormation checks
        // status again.
        int lackHeroCount = UnityEngine.Mathf.Min(maxHeroCount - upHeroCount, HeroDataCenter.GetHeroData().Count - upHeroCount);
        if (lackHeroCount > 0)
        {
            MUtils.ShowNotice(string.Format(StormLocalization.Get("Competition_canUpXHero"), lackHeroCount), SureFormation);
            return;
        }
        else if (CompetitionDataCenter.Status != EmCompetitionStatus.CONTEST_STATUS_SIGNUP &&
            CompetitionDataCenter.Status != EmCompetitionStatus.CONTEST_STATUS_AUDITION_ADJUSTMENT &&
            CompetitionDataCenter.Status != EmCompetitionStatus.CONTEST_STATUS_ELIMINATE_ADJUSTMENT)
        {
            UIPopTipsManager.PopText(StormLocalization.Get("Competition_onlyAdjustStateCanChange"), true);
            return;
        }
        SureFormation();
    }

    private void SureFormation()
    {
        int positionIndex = 1;
        List<ArenaEmbattleInfo> posInfoList = new List<ArenaEmbattleInfo>();
        // Placed heroes are packed from position 1 in slot order, so heroes in slots 2 and 4 end
        // up at positions 1 and 2. Only tempUpHeroArray is read here, so writing orgUpHeroArray
        // ahead cannot disturb the loop.
        for (int pos = 1; pos < tempUpHeroArray.Length; ++pos)
        {
            orgUpHeroArray[pos] = 0;
            if (tempUpHeroArray[pos] > 0)
            {
                ArenaEmbattleInfo info = new ArenaEmbattleInfo();
                info.heroKey = tempUpHeroArray[pos];
                info.index = positionIndex;
                posInfoList.Add(info);
                orgUpHeroArray[positionIndex++] = tempUpHeroArray[pos];
            }
        }

        hasDidSave = true;
        beChanged = false;
        // Copying the packed saved lineup into the edited one makes the two equal, so the refresh
        // turns the changed flag off.
        orgUpHeroArray.CopyTo(tempUpHeroArray, 0);
        RefreshUpHeroList();

        // Signup sends a signup request, adjustment statuses send an update, and other statuses
        // only show a tip; the local arrays are already updated either way.
        if (CompetitionDataCenter.Status == EmCompetitionStatus.CONTEST_STATUS_SIGNUP)
        {
            ContestCGMessage.CG_ContestSignup(posInfoList);
        }
        else if (CompetitionDataCenter.Status == EmCompetitionStatus.CONTEST_STATUS_AUDITION_ADJUSTMENT ||
            CompetitionDataCenter.Status == EmCompetitionStatus.CONTEST_STATUS_ELIMINATE_ADJUSTMENT)
        {
            ContestCGMessage.CG_Update_SelfHeroList(posInfoList);
        }
        else
        {
            UIPopTipsManager.PopText(StormLocalization.Get("Competition_onlyAdjustStateCanChange"), true);
        }
    }

    protected override void IsFormationChanged()
    {
        beChanged = false;
        // Position 0 is skipped, as it is everywhere else.
        for (int i = 1; i < tempUpHeroArray.Length; i++)
        {
            if (tempUpHeroArray[i] != orgUpHeroArray[i])
            {
                beChanged = true;
                break;
            }
        }

        if (enabledSaveBtn != null)
        {
            enabledSaveBtn.SetActive(beChanged);
        }
        if (disabledSaveBtn)
        {
            disabledSaveBtn.SetActive(!beChanged);
        }
    }
}
