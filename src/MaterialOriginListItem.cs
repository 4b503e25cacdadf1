/*
 * Shows one way to obtain a material, with a button that jumps to where it can be got. SetData
 * reads an OriginData: a localized "section,way" text for the labels and a goTo of the form
 * "panel,pageId". It decides whether the target is open and calls SetLevelInfo, which shows
 * remaining attempts for campaign levels. If the chapter's level info has not arrived,
 * SetLevelInfo requests it once and OnBattleLevelInfoReceived redraws when it lands; OnPanelClosed
 * removes that callback. OnGoToBtnClicked closes the material panel and routes to the target by
 * panel name and by the scene the player is in.
 */
using UnityEngine;
using System;

public class MaterialOriginListItem : MonoBehaviour
{
    public UIImageCtrl icon;
    public UILabel section;
    public UILabel way;
    public GameObject goToBtn;
    public GameObject functionUnopenTip;
    public UILabel instancePlayTimes;

    /// <summary>
    /// Parsed from goTo; pageId is -1 when absent or unparsable.
    /// </summary>
    string panelName;
    int pageId;

    /// <summary>
    /// True while a level-info callback is registered, so the request is made once and
    /// OnPanelClosed knows to remove it.
    /// </summary>
    bool hasRequireLevelInfo = false;

    public void OnPanelClosed()
    {
        if (hasRequireLevelInfo)
        {
            hasRequireLevelInfo = false;
            DynamicDataCenter.RemoveCallBack(EmDataType.BATTLE_FIELD_LEVEL_INFO, OnBattleLevelInfoReceived);
        }
    }

    /// <summary>
    /// 初始化宝物获得控件数据
    /// </summary>
    /// <param name="data">宝物数据</param>
    public void SetData(OriginData data)
    {
        //数据为空
        if (data.goTo == null || data.originA == null)
        {
            gameObject.SetActive(false); return;
        }

        //数据为空
        if (data.goTo == string.Empty)
        {
            gameObject.SetActive(false); return;
        }

        gameObject.SetActive(true);

        //设置图标
        icon.SetImage(data.iconId);
        string originA = StormLocalization.Get(data.originA);
        // The first comma-separated part goes to the section label and the second, if any, to the
        // way label; later parts are ignored.
        string[] strs = originA.Split(',');

        //两个数组则是 获取途径, 和描述
        section.text = strs[0];
        if (strs.Length > 1)
        {
            way.text = strs[1];
        }
        else
        {
            way.text = string.Empty;
        }

        //解析go_to,跳转面板的道具ID
        if (string.IsNullOrEmpty(data.goTo))
        {
            panelName = string.Empty; pageId = -1;
        }
        else
        {
            strs = data.goTo.Split(',');
            //跳转的面板名
            panelName = strs[0];
            //跳转的页面ID
            if (strs.Length > 1)
            {
                // A non-numeric id is logged and becomes -1, which later counts as no page.
                pageId = PraseInt(strs[1], -1);
            }
            else
            {
                pageId = -1;
            }
        }

        bool isFunctionOpen = false;
        // Campaign levels are judged by progress. A pageId of 0 or less counts as open; otherwise
        // the level must not exceed the highest wave reached for its difficulty.
        if (panelName == "FbLevelUIPanel")
        {
            if (pageId <= 0)
            {
                isFunctionOpen = true;
            }
            else
            {
                BattleNormalSetVO ins = BattleNormalSetVODataCenter.GetTemplateVO(pageId, true);
                // isXtreme below 3 is a normal level; 3 and above are compared against the elite
                // progress value.
                if (ins.isXtreme < 3)// 普通
                {
                    //如果大于最大可达章节，则表示未开放，应该隐藏
                    isFunctionOpen = pageId <= RoleDataCenter.roleInfoData.roleWarBean.maxWave;
                }
                else //精英副本
                {
                    //如果大于最大可达章节，则表示未开放，应该隐藏
                    isFunctionOpen = pageId <= RoleDataCenter.roleInfoData.roleWarBean.maxWaveEssence;
                }
            }
        }
        else
        {
            isFunctionOpen = UIPanelManagerBase.IsPanelFunctionOpen(panelName, false);
        }

        // Only one of the jump button and the not-open tip is visible.
        goToBtn.SetActive(isFunctionOpen);
        functionUnopenTip.SetActive(!isFunctionOpen);

        SetLevelInfo();
    }

    void SetLevelInfo()
    {
        // Only campaign-level targets with a page show attempt counts.
        if (panelName != "FbLevelUIPanel" || pageId == -1)
        {
            instancePlayTimes.text = string.Empty;
            return;
        }

        int levelId = pageId;
        BattleNormalSetVO ins = BattleNormalSetVODataCenter.GetTemplateVO(levelId, true);
        if (ins == null) return;

        // A level id carries its chapter in the hundreds, so level 1203 belongs to field 12.
        int fieldId = levelId / 100;
        int totalPlayTimes = ins.rePlayTimes;
        int playTimes = 0;
        // isXtreme below 3 counts per-level attempts from rePlayTimes and the received wave info.
        // Values 3 and 4 use the constant limit plus bought minus used attempts, for example 3 + 2
        // - 4 = 1. Any other value shows 0 of rePlayTimes.
        if (ins.isXtreme < 3)//normal level
        {
            // Until the chapter's info arrives playTimes stays 0, so the count shows in red;
            // levels beyond progress show the full count.
            if (levelId <= RoleDataCenter.roleInfoData.roleWarBean.maxWave)
            {
                if (!BattleFieldDataCenter.IsExistLevelInfo(fieldId))//未收到关卡信息
                {
                    if (!hasRequireLevelInfo)
                    {
                        hasRequireLevelInfo = true;
                        DynamicDataCenter.RequestData(EmDataType.BATTLE_FIELD_LEVEL_INFO, OnBattleLevelInfoReceived, true);
                    }
                }
                else//已收到关卡信息
                {
                    WaveInfo waveState = BattleFieldDataCenter.GetWaveStateInfo(fieldId, levelId);
                    if (waveState != null)
                    {
                        //关卡可挑战次数
                        playTimes = totalPlayTimes - waveState.num;
                    }
                }
            }
            else//未解锁
            {
                playTimes = totalPlayTimes;
            }
        }
        else if (ins.isXtreme == 3)
        {
            //关卡最多的挑战次数
            totalPlayTimes = StaticDataCenter.GetConstVO().eliteBattle;
            //锁定并设置挑战次数
            playTimes = totalPlayTimes
                + RoleDataCenter.roleInfoData.roleWarBean.eleteWaveBuyTimes
                - RoleDataCenter.roleInfoData.roleWarBean.eliteWaveUseTimes;
        }
        else if (ins.isXtreme == 4)
        {
            //关卡最多的挑战次数
            totalPlayTimes = StaticDataCenter.GetConstVO().hardBattle;
            //锁定并设置挑战次数

            playTimes = totalPlayTimes
                + RoleDataCenter.roleInfoData.roleWarBean.hardWaveBuyTimes
                - RoleDataCenter.roleInfoData.roleWarBean.hardWaveUseTimes;
        }

        string strPlayTimes = string.Empty;
        // The remaining count is wrapped in NGUI color tags: green when some remain, red at zero
        // or below.
        if (playTimes > 0)
        {
            strPlayTimes = string.Format("[5eff19]{0}[-]/{1}", playTimes, totalPlayTimes);
        }
        else
        {
            strPlayTimes = string.Format("[ff1f00]{0}[-]/{1}", playTimes, totalPlayTimes);
        }

        // The localized text is a format string with one slot for the colored count.
        instancePlayTimes.text = string.Format(StormLocalization.Get("MaterialOrigin_InstancePlayTimes"), strPlayTimes);

        //设置副本剩余挑战次数位置
        Vector3 pos = section.transform.localPosition;
        // The attempt label starts at the section label's position shifted right by that label's
        // width, so it follows the section text.
        pos.x += section.localSize.x;
        instancePlayTimes.transform.localPosition = pos;
    }

    /// <summary>
    /// Returns defValue instead of throwing when the text is not a valid integer or overflows
    /// Int32.
    /// </summary>
    int PraseInt(string str, int defValue)
    {
        try
        {
            return Convert.ToInt32(str);
        }
        catch (Exception e)
        {
            Debug.LogError("catch an exception below:");
            Debug.LogException(e);
            return defValue;
        }
    }

    /// <summary>
    /// Registered by SetLevelInfo. It redraws only once the chapter for pageId has info, and it
    /// ignores calls after the target has changed to another panel.
    /// </summary>
    public void OnBattleLevelInfoReceived(params object[] args)
    {
        if (panelName != "FbLevelUIPanel") return;

        if (BattleFieldDataCenter.IsExistLevelInfo(pageId / 100))
        {
            SetLevelInfo();
        }
    }

    public void OnGoToBtnClicked()
    {
        // The material panel is closed first on every route, before any scene change or panel
        // open.
        UIPanelManagerGlobal.GetInstance().ClosePanel(UIPanelDefine.MaterialOriginPanel, false);

        // Arena targets require the Arena function to be open. The arena itself starts its scene,
        // while the shop opens as a main-city panel with pageId.
        if (panelName == "ArenaPanel" || panelName == "ArenaShop")
        {
            if (RoleDataCenter.CheckFunctionOpenStateAndShowInfo(EmFunctionID.Arena))
            {
                if (panelName == "ArenaPanel")
                {
                    Main.StartArenaScene();
                }
                else //setoff to npc shop panel
                {
                    UIPanelManagerMainCity.GetInstance().OpenPanel(panelName, pageId);
                }
            }
        }
        else if (panelName == "InfiniteTowerPanel")
        {
            if (RoleDataCenter.CheckFunctionOpenStateAndShowInfo(EmFunctionID.InfiniteTower))
            {
                Main.StartTowerScene();
            }
        }
        else if (UIPanelManagerBase.IsClubPanel(panelName))
        {
            // Club panels open directly only when the player is already in the club scene;
            // otherwise a club id request is sent if the Club function is open.
            if (Main.IsInClub())
            {
                if (UIPanelManagerBase.IsClubPanelFunctionOpen(panelName, true))
                {
                    UIPanelManagerClub.GetInstance().OpenPanel(panelName, pageId);
                    // 自己关闭，因为没跳转城池场景
                    UIPanelManagerMainCity.GetInstance().ClosePanel(UIPanelDefine.MaterialOriginPanel, false);
                }
            }
            else
            {
                if(RoleDataCenter.CheckFunctionOpenStateAndShowInfo(EmFunctionID.Club))
                    ClubCGMessage.CG_Get_Club_Id(true);
            }
        }
        else if (Main.IsInPVPCity())
        {
            // From the PVP city the target is queued with SetChangeScenePanel and opens after the
            // main city scene loads.
            if (pageId > -1)
            {
                Main.SetChangeScenePanel(panelName, pageId, null);
            }
            else
            {
                Main.SetChangeScenePanel(panelName);
            }

            Main.StartCityScene();
        }
        else if (Main.IsInCity())
        {
            // Inside the main city the panel opens at once, and a page id is passed twice as the
            // open arguments.
            if (pageId == -1)
            {
                UIPanelManagerMainCity.GetInstance().OpenPanel(panelName);
            }
            else
            {
                UIPanelManagerMainCity.GetInstance().OpenPanel(panelName, pageId, pageId);
            }
        }
        else
        {
            // From any other scene the target is queued and the city scene is started. For the
            // recharge panel, the second argument is WorldBossUIPanel or "DailyInstance" depending
            // on the current mode.
            if (panelName == UIPanelDefine.UIRechargePanel)
            {
                if (PvpDataCenter.pvpType == EmPVPType.WorldBoss)
                {
                    Main.SetChangeScenePanel(panelName, UIPanelDefine.WorldBossUIPanel, null);
                }
                else if (Main.battleType == BattleType.DAILY_BATTLE)
                {
                    Main.SetChangeScenePanel(panelName, "DailyInstance", null);
                }
                else
                {
                    Main.SetChangeScenePanel(panelName);
                }
            }
            else if (pageId == -1)
            {
                Main.SetChangeScenePanel(panelName);
            }
            else
            {
                Main.SetChangeScenePanel(panelName, pageId, pageId);
            }
            
            Main.StartCityScene();
        }
    }
}
