/*
 * Represents one wave node on a chapter map and pushes its display state into the linked
 * FbLevelNormalItem. Normal, elite ("Special") and nightmare setups share one pattern. Each
 * compares the wave's waveID with the role's progress field for that mode (maxWave, maxWaveEssence
 * or maxHardWave) to choose CLOSE, NEW or OPEN, and decides between star and level-requirement
 * text. A click routes through waveStateData. If it is present, a detail or challenge panel opens;
 * if not, elite and nightmare nodes show a localized tip. item is dereferenced without checks, so
 * it must be assigned before any setup or click runs; FbLevelMark.Close sets it to null.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;

[ExecuteInEditMode]
public class FbLevelItemMark : MonoBehaviour
{
    public bool isElite;
    public bool isNightMare;
    public int itemID;
    public FbLevelNormalItem item;
    public WaveInfo waveStateData;
    public BattleNormalSetVO battleNormalSetVO;
    public WarFirstKillInfo firstKillInfo;

    /// <summary>
    /// Forwards a click on this object to the same handler used by the open button.
    /// </summary>
    private void OnClick()
    {
        this.OnBtnOpenClicked();
    }

    public void OnBtnOpenClicked()
    {
        // A non-null waveStateData marks the wave as enterable. The detail panel receives whether
        // gameMode is 4, the levelID and the waveID.
        if (this.waveStateData != null)
        {
			if(waveStateData.isPvp == 1)
			{
				UIPanelManagerMainCity.GetInstance().OpenPanel("FbWaveDetailUIpanel", new System.Object[] { battleNormalSetVO.gameMode == 4, battleNormalSetVO.levelID, this.battleNormalSetVO.waveID});
			}
			else
			{
				// Non-PvP waves open the challenge panel only when a template exists for the
				// waveId; otherwise they fall back to the detail panel.
				BattlePvPCheckTemplateVO templeteVO	= BattlePvPCheckTemplateVODataCenter.GetTemplateVO(waveStateData.waveId, false);
				
				if( null == templeteVO)
				{
					UIPanelManagerMainCity.GetInstance().OpenPanel("FbWaveDetailUIpanel", new System.Object[] { battleNormalSetVO.gameMode == 4, battleNormalSetVO.levelID, this.battleNormalSetVO.waveID});
				}
				else
				{
					UIPanelManagerMainCity.GetInstance().OpenPanel("FbChallengeUIpanel", new System.Object[] { templeteVO });
				}
			}
        }
        else if (this.isElite)
        {
            UIPopTipsManager.PopText(StormLocalization.Get("EliteFbFinishAllCanOpen"), true, "ffffff");
        }
        else if (this.isNightMare)
        {
            UIPopTipsManager.PopText(StormLocalization.Get("NightmareFbFinishAllCanOpen"), true, "ffffff");
        }
    }

    public void SetWaveStateInfo(WaveInfo data)
    {
        this.waveStateData = data;
        if (this.waveStateData != null)
        {
            // The raw star count is cast directly to EmStarNum, so its integer values must match
            // the enum's.
            this.item.StarNum = (EmStarNum) this.waveStateData.star;
        }
    }

    public void OpenNewLevel()
    {
        // The open effect is skipped only when curWaveID and maxWave both equal these two specific
        // values. The setup below then reapplies the mode's current maximum so the newly opened
        // state appears.
        if ((UIFbLevelPanel.curWaveID != 0x69) || (RoleDataCenter.roleInfoData.roleWarBean.maxWave != 0xc9))
        {
            this.item.openEffectStep = 0;
            this.item.PlayOpenEffect();
        }
        if (this.isElite)
        {
            this.SetBattleNormalSetVOSpecial(this.battleNormalSetVO, RoleDataCenter.roleInfoData.roleWarBean.maxWaveEssence);
        }
        else if (this.isNightMare)
        {
            this.SetBattleNormalSetVONightmare(this.battleNormalSetVO, RoleDataCenter.roleInfoData.roleWarBean.maxHardWave);
        }
        else
        {
            this.SetBattleNormalSetVO(this.battleNormalSetVO, RoleDataCenter.roleInfoData.roleWarBean.maxWave);
        }
    }

    public void SetBattleNormalSetVO(BattleNormalSetVO data)
    {
        this.battleNormalSetVO = data;
        this.firstKillInfo = BattleFieldDataCenter.GetFirstKillInfoByWaveID(this.battleNormalSetVO);
    }

    /// <summary>
    /// showMaxNormalWaveID above 0 caps which waves are visible; 0 or less falls back to maxWave.
    /// The open state itself always follows maxWave: with maxWave 105, wave 104 is OPEN, 105 is NEW
    /// and 106 is CLOSE.
    /// </summary>
    public void SetBattleNormalSetVO(BattleNormalSetVO data, int showMaxNormalWaveID)
    {
        this.battleNormalSetVO = data;
        this.firstKillInfo = BattleFieldDataCenter.GetFirstKillInfoByWaveID(this.battleNormalSetVO);
        if (showMaxNormalWaveID > 0)
        {
            this.item.Show(data.waveID <= showMaxNormalWaveID);
        }
        else
        {
            this.item.Show(data.waveID <= RoleDataCenter.roleInfoData.roleWarBean.maxWave);
        }
        bool flag = data.waveID <= RoleDataCenter.roleInfoData.roleWarBean.maxWave;
        if (!flag)
        {
            this.item.SetWaveState(FBWaveOpenState.CLOSE, data.isXtreme, data.gameMode == 4, true);
        }
        else if (data.waveID == RoleDataCenter.roleInfoData.roleWarBean.maxWave)
        {
            this.item.SetWaveState(FBWaveOpenState.NEW, data.isXtreme, data.gameMode == 4, true);
        }
        else
        {
            this.item.SetWaveState(FBWaveOpenState.OPEN, data.isXtreme, data.gameMode == 4, true);
        }
        // Requirement text appears only for an unreached wave with activeLevel other than 1, and
        // only when its last two digits are maxWave % 100 + 1. With maxWave 105, wave 106 with
        // activeLevel 20 shows the formatted "fb_openLevel" text with 20 and hides the star, while
        // wave 107 keeps the star.
        if ((data.activeLevel == 1) || (((data.waveID % 100) != ((RoleDataCenter.roleInfoData.roleWarBean.maxWave % 100) + 1)) || flag))
        {
            this.item.ShowLevelText(false, null);
            this.item.spriteStar.gameObject.SetActive(true);
        }
        else
        {
            this.item.ShowLevelText(true, string.Format(StormLocalization.Get("fb_openLevel"), data.activeLevel));
            this.item.labelOpenLevel.gameObject.SetActive(true);
            this.item.spriteStar.gameObject.SetActive(false);
        }
		// This runs before the placeholder below is created, so a wave that is reached but has no
		// server state shows no stars.
		if( this.waveStateData == null)
        {
            this.item.StarNum = EmStarNum.NO;
        }
        // Reached waves without state get a zero-star, zero-count WaveInfo, which is registered in
        // BattleFieldDataCenter. That makes OnBtnOpenClicked treat the node as enterable.
        if (flag && (this.waveStateData == null))
        {
            this.waveStateData = new WaveInfo();
            this.waveStateData.waveId = data.waveID;
            this.waveStateData.num = 0;
            this.waveStateData.star = 0;
            BattleFieldDataCenter.SetWaveStateInfo(data.levelID, data.waveID, this.waveStateData);
        }
        if (this.item.labelWaveNumber != null)
        {
            // Shows only the last two digits, so wave 1203 displays 3.
            this.item.labelWaveNumber.text = (data.waveID % 100).ToString();
        }
    }

    public void SetWaveStateInfoSpecial(WaveInfo data)
    {
        this.waveStateData = data;
    }

    public void SetBattleNormalSetVOSpecial(BattleNormalSetVO data)
    {
        this.battleNormalSetVO = data;
        this.firstKillInfo = BattleFieldDataCenter.GetFirstKillInfoByWaveID(this.battleNormalSetVO);
    }

    /// <summary>
    /// Follows the same rules as the normal setup but measures against maxWaveEssence. It creates
    /// no placeholder WaveInfo, so clicks depend on SetWaveStateInfoSpecial having supplied state.
    /// It also hides the wave number label.
    /// </summary>
    public void SetBattleNormalSetVOSpecial(BattleNormalSetVO data, int showMaxNormalWaveID)
    {
        this.battleNormalSetVO = data;
        this.firstKillInfo = BattleFieldDataCenter.GetFirstKillInfoByWaveID(this.battleNormalSetVO);
        if (showMaxNormalWaveID > 0)
        {
            this.item.Show(data.waveID <= showMaxNormalWaveID);
        }
        else
        {
            this.item.Show(data.waveID <= RoleDataCenter.roleInfoData.roleWarBean.maxWaveEssence);
        }
        bool flag = data.waveID <= RoleDataCenter.roleInfoData.roleWarBean.maxWaveEssence;
        if (!flag)
        {
            this.item.SetWaveState(FBWaveOpenState.CLOSE, data.isXtreme, data.gameMode == 4, true);
        }
        else if (data.waveID == RoleDataCenter.roleInfoData.roleWarBean.maxWaveEssence)
        {
            this.item.SetWaveState(FBWaveOpenState.NEW, data.isXtreme, data.gameMode == 4, true);
        }
        else
        {
            this.item.SetWaveState(FBWaveOpenState.OPEN, data.isXtreme, data.gameMode == 4, true);
        }
        // The hundreds digit becomes the level text: 1203 gives 2, and 1003 gives 0, which is
        // shown as 10.
        int num = (data.waveID / 100) % 10;
        if (num == 0)
        {
            num = 10;
        }
        this.item.ShowLevelText(true, num.ToString());
        if ((data.activeLevel == 1) || (((data.waveID % 100) != ((RoleDataCenter.roleInfoData.roleWarBean.maxWaveEssence % 100) + 1)) || flag))
        {
            this.item.ShowLevelText(false, null);
            this.item.spriteStar.gameObject.SetActive(true);
        }
        else
        {
            this.item.ShowLevelText(true, string.Format(StormLocalization.Get("fb_openLevel"), data.activeLevel));
            this.item.labelOpenLevel.gameObject.SetActive(true);
            this.item.spriteStar.gameObject.SetActive(false);
        }
        if (this.waveStateData == null)
        {
            this.item.StarNum = EmStarNum.NO;
        }
        this.item.labelWaveNumber.gameObject.SetActive(false);
    }

    public void SetWaveStateInfoNightmare(WaveInfo data)
    {
        this.waveStateData = data;
    }

    public void SetBattleNormalSetVONightmare(BattleNormalSetVO data)
    {
        this.battleNormalSetVO = data;
        this.firstKillInfo = BattleFieldDataCenter.GetFirstKillInfoByWaveID(this.battleNormalSetVO);
    }

    /// <summary>
    /// Follows the same rules as the elite setup but measures against maxHardWave.
    /// </summary>
    public void SetBattleNormalSetVONightmare(BattleNormalSetVO data, int showMaxNormalWaveID)
    {
        this.battleNormalSetVO = data;
        this.firstKillInfo = BattleFieldDataCenter.GetFirstKillInfoByWaveID(this.battleNormalSetVO);
        if (showMaxNormalWaveID > 0)
        {
            this.item.Show(data.waveID <= showMaxNormalWaveID);
        }
        else
        {
            this.item.Show(data.waveID <= RoleDataCenter.roleInfoData.roleWarBean.maxHardWave);
        }
        bool flag = data.waveID <= RoleDataCenter.roleInfoData.roleWarBean.maxHardWave;
        if (!flag)
        {
            this.item.SetWaveState(FBWaveOpenState.CLOSE, data.isXtreme, data.gameMode == 4, true);
        }
        else if (data.waveID == RoleDataCenter.roleInfoData.roleWarBean.maxHardWave)
        {
            this.item.SetWaveState(FBWaveOpenState.NEW, data.isXtreme, data.gameMode == 4, true);
        }
        else
        {
            this.item.SetWaveState(FBWaveOpenState.OPEN, data.isXtreme, data.gameMode == 4, true);
        }
        int num = (data.waveID / 100) % 10;
        if (num == 0)
        {
            num = 10;
        }
        this.item.ShowLevelText(true, num.ToString());
        if ((data.activeLevel == 1) || (((data.waveID % 100) != ((RoleDataCenter.roleInfoData.roleWarBean.maxHardWave % 100) + 1)) || flag))
        {
            this.item.ShowLevelText(false, null);
            this.item.spriteStar.gameObject.SetActive(true);
        }
        else
        {
            this.item.ShowLevelText(true, string.Format(StormLocalization.Get("fb_openLevel"), data.activeLevel));
            this.item.labelOpenLevel.gameObject.SetActive(true);
            this.item.spriteStar.gameObject.SetActive(false);
        }
        if (this.waveStateData == null)
        {
            this.item.StarNum = EmStarNum.NO;
        }
        this.item.labelWaveNumber.gameObject.SetActive(false);
    }

    /// <summary>
    /// Uses itemID rather than a wave ID, and selection takes priority over being open. With
    /// openLevel 5 and selectLevel 3, item 3 is NEW, items 1, 2, 4 and 5 are OPEN, and items from 6
    /// on are CLOSE.
    /// </summary>
    public void SetWaveStateInfoSpecial(int openLevel, int selectLevel)
    {
        if (this.itemID == selectLevel)
        {
            this.item.SetWaveState(FBWaveOpenState.NEW, 2, false, true);
        }
        else if (this.itemID <= openLevel)
        {
            this.item.SetWaveState(FBWaveOpenState.OPEN, 2, false, true);
        }
        else
        {
            this.item.SetWaveState(FBWaveOpenState.CLOSE, 2, false, true);
        }
    }
}
