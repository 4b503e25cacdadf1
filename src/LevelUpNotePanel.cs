/*
 * Level-up popup. Opening registers SetRoleInfo for PLAYERINFO data, sets the static isOpened
 * flag, fires the guide event and clears RoleDataCenter.isShowLevelUpPanel. Closing removes the
 * callback and resets the flag. SetRoleInfo shows level, strength and energy before and after, and
 * fills up to three LevelUpItem rows from the current level's new-function templates. It then
 * sizes both backgrounds and stacks the rows and the OK button using the inspector pixel heights.
 * OK closes the popup, shows the share jump panel and, when guide tips are pending, restores the
 * main city UI or loads the city scene.
 */
using System.Collections.Generic;
using UnityEngine;


public class LevelUpNotePanel : UIPanelCtrlBase 
{
    /// <summary>
    /// These layout heights, in widget units, feed both the background sizes and the vertical
    /// stacking in SetRoleInfo.
    /// </summary>
    public int topPad;
    public int labelGroupHeight;
    public int levelUpItemHeight;
    public int buttonHeight;
    public int bottomPad;

    public UISprite smallBgSprite;
    public UISprite bgSprite;

    public UILabel labelLevelFrom;
    public UILabel labelLevelTo;
    public UILabel labelStrengthFrom;
    public UILabel labelStrengthTo;
    public UILabel labelEnergyFrom;
    public UILabel labelEnergyTo;

    public Transform labelGroup;
    public Transform okButton;

    public GameObject levelUpItemListGroup;

    public List<LevelUpItem> levelUpItemList;

    /// <summary>
    /// Static, so other code can tell whether the popup is currently shown.
    /// </summary>
    public static bool isOpened = false;

    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen();

        // SetRoleInfo receives PLAYERINFO data through this callback; _OnClose removes it so a
        // closed panel is no longer updated.
        DynamicDataCenter.RequestData(EmDataType.PLAYERINFO, SetRoleInfo);
        isOpened = true;

        BeginnersGuideLogic.ProcessEvent(EmGuideEvent.LevelUpNotePanelOpened);
        RoleDataCenter.isShowLevelUpPanel = false;
    }

    protected override void _OnClose()
    {
        base._OnClose();

        DynamicDataCenter.RemoveCallBack(EmDataType.PLAYERINFO, SetRoleInfo);
        isOpened = false;
    }

    public void SetRoleInfo(params object[] paras)
    {
        int curLev = RoleDataCenter.roleInfoData.roleInfoBean.lv;

        // The previous level is taken as curLev - 1, so level 10 shows as 9 to 10.
        labelLevelFrom.text = (curLev - 1).ToString();
        labelLevelTo.text = curLev.ToString();
        // The "from" values are the strength and energy that RoleDataCenter kept before the
        // level-up.
        labelStrengthFrom.text = RoleDataCenter.lastPhysical.ToString();
        labelEnergyFrom.text = RoleDataCenter.lastEnergy.ToString();
        labelStrengthTo.text = RoleDataCenter.strengthEnergyInfo.physical.ToString();
        labelEnergyTo.text = RoleDataCenter.strengthEnergyInfo.energy.ToString();

        int newFunCount = 0;
        // A null list skips all row setup and leaves newFunCount at 0.
        List<NewFunctionTemplateVO> list = StaticDataCenter.GetNewFunctionTemplateVO(curLev);
        if (list != null)
        {
            // The group is hidden first and shown again only when at least one function exists.
            levelUpItemListGroup.SetActive(false);
            if (list.Count > 0)
            {
                levelUpItemListGroup.SetActive(true);

                // newFunCount counts list entries, not the bool that SetLevelUpFunctionInfo
                // returns.
                levelUpItemList[0].SetLevelUpFunctionInfo(list[0].functionNameLang, list[0].desID, list[0].openLv, list[0].picture);
                newFunCount++;
            }

            if (list.Count > 1)
            {
                levelUpItemList[1].SetLevelUpFunctionInfo(list[1].functionNameLang, list[1].desID, list[1].openLv, list[1].picture);
                newFunCount++;
            }
            else
            {
                // Rows 1 and 2 are hidden when there are fewer entries; row 0 relies on the group
                // being hidden instead.
                levelUpItemList[1].gameObject.SetActive(false);
            }

            if (list.Count > 2)
            {
                levelUpItemList[2].SetLevelUpFunctionInfo(list[2].functionNameLang, list[2].desID, list[2].openLv, list[2].picture);
                newFunCount++;
            }
            else
            {
                levelUpItemList[2].gameObject.SetActive(false);
            }


        }

        // Each function beyond the first adds one item height. With topPad 40, labelGroupHeight
        // 100, levelUpItemHeight 80, buttonHeight 60, bottomPad 20 and three functions, the big
        // background is 40+100+160+60+20 = 380 and the small one is 20+100+160 = 280.
        float bigBgHeight = topPad + labelGroupHeight + levelUpItemHeight * (newFunCount - 1) + buttonHeight + bottomPad;
        float smallBgHeight = topPad / 2 + labelGroupHeight + levelUpItemHeight * (newFunCount - 1);

        smallBgSprite.height = (int)smallBgHeight;
        bgSprite.height = (int)bigBgHeight;

        //newFunctionUI
        float pos = labelGroup.transform.localPosition.y;
        // Rows start just below the label group; each placed row moves pos down by one item
        // height.
        pos -= labelGroupHeight;

        if (newFunCount >= 1)
        {
            levelUpItemList[0].transform.localPosition = new Vector3(0, pos, 0);
            pos -= levelUpItemHeight;
        }

        if (newFunCount >= 2)
        {
            levelUpItemList[1].transform.localPosition = new Vector3(0, pos, 0);
            pos -= levelUpItemHeight;
        }

        if (newFunCount >= 3)
        {
            levelUpItemList[2].transform.localPosition = new Vector3(0, pos, 0);
            pos -= levelUpItemHeight;
        }

        // Adding one item height back returns pos to the last row's position, then the button is
        // offset by half its height. With the label group at y 0, the heights above and two rows,
        // the rows sit at -100 and -180 and the button at -260+80-30 = -210.
        okButton.localPosition = new Vector3(0, pos + levelUpItemHeight - (buttonHeight >> 1), 0);
    }



    public void OnOkBtnClicked()
    {
        CloseClick();
        ShareDataCenter.ShowShareJumpPanel();
        // In the city, the panel stack is cleared and the main city and scene UI are shown again
        // so the guide can continue. Outside the city, the city scene is loaded instead.
        if (BeginnersGuideLogic.HasNewFunctionTipToShow() || BeginnersGuideLogic.IsPlaying())
        {
            if (Main.IsInCity())
            {
                UIPanelManagerMainCity.GetInstance().ClearPanel(true);
                UIPanelCtrlBase panelMainUI = null;
                panelMainUI = UIPanelManagerMainCity.GetInstance().GetPanelSimply("MainCityUIPanel");
                if (panelMainUI != null)
                {
                    panelMainUI.ShowPanelFromManager();
                }
                panelMainUI = UIPanelManagerMainCity.GetInstance().GetPanelSimply("SceneUIPanelCity");
                if (panelMainUI != null)
                {
                    panelMainUI.ShowPanelFromManager();
                }
                UIPanelManagerGlobal.GetInstance().ClosePanel("CommonRewardPanel", false);
                BeginnersGuideLogic.ProcessEvent(EmGuideEvent.LevelUpNotePanelClosed);
            }
            else
            {
                Main.StartCityScene();
            }
        }

        if (IsFitToShowCommentPanel()) {
            UIPanelManagerGlobal.GetInstance().OpenPanel("UICommentPanel");
        }
    }

    bool IsFitToShowCommentPanel() {
        return false;
    }
}
