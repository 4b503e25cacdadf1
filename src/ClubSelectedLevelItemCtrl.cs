/*
 * Grid cell for one club battle level in the level picker. SetInfo reads a ClubLevelTemplateVO and
 * sets the level's label and lock text. It also decides whether the check box can be used and
 * whether the level is highlighted, based on the club level, the player's chooseCopy permission,
 * and ClubBattleDataCenter's openLevel, selectLevel and fighting state. Ticking the box writes
 * selectLevel back to ClubBattleDataCenter. Clicking a disabled box explains the reason through a
 * pop-up tip.
 */
using UnityEngine;
using Game.UI.Formation;

/// <summary>
/// Check which level you want to fight
/// </summary>
public class ClubSelectedLevelItemCtrl : UISuperGridItemCtrl
{
    private const string LEVEL_OPENLEVEL_DES = "CLUB_SELECTEDLEVEL_SHOWLEVEL";
    private const string LEVEL_OPENLEVEL_LIMIT = "club_selectedlevel_openlevel_limit";
    private const string PERMISSION_LIMIT = "club_selectedlevel_permission_limit";
    private const string FIGHTTIME_LIMIT = "club_selectedlevel_fighttime_limit";
    private const string LEVEL_WAVE_LIMIT = "club_selectedlevel_openlevel_limit_byWave";
    public Color normal;
    public Color selected;

    public UILabel levelNameLable;
    public UILabel openLevel;
    //选中状态 是在off实现的
    public UIToggle checkBoxBtn;
    //已经开启的标志
    public GameObject alreadyOpen;
    public UIButton showOnDisable;
    private ClubLevelTemplateVO levelData;
    public UISprite bgsprite;

    private void Start()
    {
        //当勾选框状态改变的时候
        EventDelegate.Set(checkBoxBtn.onChange,SetCheckBoxState);
    }

    public override void SetInfo(UISuperGridItemInfo data)
    {
        levelData = (ClubLevelTemplateVO)data.mDataBase;
        if (levelData == null)
        {
            return;
        }

        levelNameLable.text = StormLocalization.Get(levelData.levelName);
        string str = string.Empty;
        // The lock text shows the required club level only while the club is below openLevel;
        // otherwise it shows the wave-based limit text.
        if (ClubDataCenter.clubInfo.lv < levelData.openLevel)
            str = string.Format(StormLocalization.Get(LEVEL_OPENLEVEL_DES), levelData.openLevel);
        else
            str = string.Format(StormLocalization.Get(LEVEL_WAVE_LIMIT));
        openLevel.text = str;

        //控制选中框状态
        if (ClubDataCenter.myInfo != null && ClubDataCenter.myJobTempData.chooseCopy == 0)
        {
            checkBoxBtn.gameObject.SetActive(false);
            showOnDisable.isEnabled = false;
            checkBoxBtn.GetComponent<UIButton>().isEnabled = false;
        }
        else if (ClubDataCenter.myJobTempData.chooseCopy == 1) //权限放开的时候
        {
            checkBoxBtn.gameObject.SetActive(true);
            
            //如果开战状态 或者 开启则checkbox 可用
            if (ClubBattleDataCenter.openLevel < levelData.levelID || !ClubBattleDataCenter.IsFighting())
            {
                checkBoxBtn.GetComponent<UIButton>().isEnabled = false;
                showOnDisable.isEnabled = true;
            }
            else
            {
                showOnDisable.isEnabled = false;
                checkBoxBtn.GetComponent<UIButton>().isEnabled = true;
            }
        }
        // The currently selected level is forced visible and ticked even if the permission branch
        // hid it, and OnClick pushes its rewards to the panel.
        if (ClubBattleDataCenter.selectLevel == levelData.levelID) //如果是当前选中等级
        {
            checkBoxBtn.gameObject.SetActive(true);
            checkBoxBtn.Set(true);
            OnClick(); //打开最近可通关等级, 触发显示奖励
        }
        else
        {
            checkBoxBtn.Set(false);
        }
        

        //开启显示
        bool isOpen = levelData.levelID <= ClubBattleDataCenter.openLevel;
        alreadyOpen.SetActive(isOpen);
        openLevel.gameObject.SetActive(!isOpen);

        //ShowLevelRewardID 
        if (ClubBattleDataCenter.showLevelRewardID == levelData.levelID)
        {
            SetSelectedState(true);
        }
        else
        {
            SetSelectedState(false);
        }
    }

    /// <summary>
    /// 按钮状态改变
    /// </summary>
    void SetCheckBoxState()
    {
        // Only ticking has an effect; unticking changes nothing in ClubBattleDataCenter.
        if (checkBoxBtn.value && levelData!=null) //如果checkbox 状态为选中
        {
            if (ClubBattleDataCenter.openLevel < levelData.levelID)  //当前关卡等级还没开启 提示消息
            {
                UIPopTipsManager.PopText(string.Format(StormLocalization.Get(LEVEL_OPENLEVEL_LIMIT), levelData.openLevel), true, "ffffff");
            }
            else  //已经开启
            {
                ClubBattleDataCenter.selectLevel = levelData.levelID; //将选中关卡置为当前关卡
            }
        }
    }

    /// <summary>
    /// 选中状态背景颜色
    /// </summary>
    /// <param name="tf"></param>
    public override void SetSelectedState(bool tf)
    {
        bgsprite.color=tf?selected:normal;
    }

    /// <summary>
    /// Asks ClubBattleDataCenter to show this level's rewards, then runs the base click handling.
    /// </summary>
    public override void OnClick()
    {
        if(levelData!=null)
        {
            ClubBattleDataCenter.ShowOneLevelReward(levelData.levelID);
        }
        base.OnClick();
    }
      /// <summary>
    /// 在不能点击的时候点击响应
    /// </summary>
    public void OnClickCheckBoxOnDisable()
    {
        
        // Fighting time is checked first, so when both limits apply only the fighting-time tip
        // appears.
        if (levelData != null)
        {
            if (!ClubBattleDataCenter.IsFighting()) //战斗时间已过
            {
                UIPopTipsManager.PopText(StormLocalization.Get(FIGHTTIME_LIMIT), true, "ffffff");
                return;
            }
            if (ClubBattleDataCenter.openLevel < levelData.levelID) //当前达到的关卡不足无法挑战
            {
                UIPopTipsManager.PopText(string.Format(StormLocalization.Get(LEVEL_OPENLEVEL_LIMIT), levelData.openLevel), true, "ffffff");
                return;
            }
        }
    }
}
