/*
 * Drives the club battle support screen for one castle at a time. The top row shows the heroes
 * posted to that castle, and the bottom area switches by infoState between three views: an
 * explanation with one button, the player's own heroes to send, or the club's idle heroes to post.
 * _OnOpen reads the castle id and config values, then subscribes to two data events whose
 * callbacks end in RefreshUI; _OnClose unsubscribes and clears the static instance. The bottom
 * button advances infoState, item clicks send post or remove requests to the server, and Update
 * rewrites the countdown label once per server second.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 社团战-助战界面。
/// </summary>
[ExecuteInEditMode]
public class UIClubFbHelpHeroPanel : UIPanelCtrlBase
{
    /// <summary>
    /// Sprite names that ShowBottomInfomation puts on the bottom button. The chosen name is set
    /// both on the sprite and as the UIButton normal sprite, so the button keeps that look when it
    /// returns to its normal state.
    /// </summary>
    public const string SPRITE_BUTTON_GREEN = "Button_TY_03";
    public const string SPRITE_BUTTON_GREY = "Button_TY_B01";

    /// <summary>
    /// Values held in infoState. NONE lasts only until the first RefreshUI, which picks
    /// WAIT_SUPPORT or WAIT_FIGHT from it; IS_FIGHT replaces any state while a battle runs;
    /// OnBottomButton moves WAIT_SUPPORT to IS_SUPPORT and WAIT_FIGHT to IS_CHANGE;
    /// MyHeroHelpSuccess sets WAIT_FIGHT.
    /// </summary>
    public const int INFOMATION_NONE = 0;
    public const int INFOMATION_WAIT_SUPPORT = 1;
    public const int INFOMATION_IS_SUPPORT = 2;
    public const int INFOMATION_IS_CHANGE = 3;
    public const int INFOMATION_WAIT_FIGHT = 4;
    public const int INFOMATION_IS_FIGHT = 5;

    /// <summary>
    /// 当前界面的实例。没有打开则值为null。
    /// </summary>
    public static UIClubFbHelpHeroPanel instance;

    /// <summary>
    /// Number of slots that RefreshTop walks. It is overwritten from the club config helpNum on
    /// every open, and because it is static the value is shared by every instance. upHeroCtrlArray
    /// must hold at least this many items.
    /// </summary>
    public static int CLUB_BATTLE_CASTLE_HERO_SIZE = 12;
    /// <summary>
    /// Local offset given to mySelfMark after it is reparented under the slot that holds the
    /// player's own hero.
    /// </summary>
    public static Vector3 MYSELF_LOCAL_POS = new Vector3(30f, 80f, 0f);

    /// <summary>
    /// 城堡名字。
    /// </summary>
    public UILabel castleName; 

    /// <summary>
    /// 上方的站位。
    /// </summary>
    public ClubFbHeroItem[] upHeroCtrlArray;

    /// <summary>
    /// 站位上方的预制体。
    /// </summary>
    public GameObject heroListItemPrefab;

    /// <summary>
    /// 左箭头的引用。
    /// </summary>
    public GameObject arrowLeft;

    /// <summary>
    /// 右箭头的引用。
    /// </summary>
    public GameObject arrowRight;

    /// <summary>
    /// 代表自己的光环
    /// </summary>
    public Transform mySelfMark;

    /// <summary>
    /// 底部左方的标题。
    /// </summary>
    public UILabel btmLabelTitle;

    /// <summary>
    /// 底部左方消耗的Go。
    /// </summary>
    public GameObject btmGoCost;

    /// <summary>
    /// 底部左方消耗Label。
    /// </summary>
    public UILabel btmLabelCost;

    /// <summary>
    /// 底部左边的Grid。
    /// </summary>
    public UISuperGrid btmHeroGrid;

    /// <summary>
    /// 底部右边的说明。
    /// </summary>
    public GameObject btmGoInfomation;

    /// <summary>
    /// 底部右边的说明。
    /// </summary>
    public UILabel btmLabelInfomation;

    /// <summary>
    /// 底部右边的时间。
    /// </summary>
    public UILabel btmLabelTime;

    /// <summary>
    /// 底部右边的按钮的背景图。
    /// </summary>
    public UISprite sprModify;

    /// <summary>
    /// 底部右边的按钮。
    /// </summary>
    public UIButton btmModify;

    /// <summary>
    /// Text of the bottom button while it is green. btmLabelGrey carries the same text and is shown
    /// instead while the button is grey.
    /// </summary>
    public UILabel btmLabelButton;

    public UILabel btmLabelGrey;

    /// <summary>
    /// Castle currently shown. It comes from the first open argument and is changed by the arrow
    /// buttons through ClubBattleDataCenter.GetNextCastle.
    /// </summary>
    private int castleId;

    private bool isButtonOn;

    /// <summary>
    /// One of the INFOMATION_* values. It decides what RefreshBottom draws and what OnBottomButton
    /// does.
    /// </summary>
    private int infoState;

    /// <summary>
    /// Localized format strings for the countdown, each filled with one formatted time value.
    /// </summary>
    private string strBattleStart;
    private string strBattleEnd;
    private int timeBattleStart;
    private int timeBattleEnd;
    /// <summary>
    /// Seconds left until Update next rewrites the countdown. It starts at zero, so the first
    /// visible frame updates at once.
    /// </summary>
    private float timer;

    /// <summary>
    /// The player's heroes as last bound to the bottom grid, sorted by
    /// HeroDataCenter.SortHeroByPower.
    /// </summary>
    private List<HeroData> heroDataList;

    #region Life Cycle

    protected override void _OnOpen(params object[] obj)
    {
        // Returns before setting instance or subscribing to events when no castle id is passed.
        if (obj == null || obj.Length <= 0) return;
        instance = this;
        // Reset so that RefreshUI chooses the starting state afresh on every open.
        infoState = INFOMATION_NONE;

        // 常量
        CLUB_BATTLE_CASTLE_HERO_SIZE = StaticDataCenter.GetClubConstVO().helpNum;

        // Objects
        castleId = (int)obj[0];

        strBattleStart = StormLocalization.Get("clubfb_challenge_time");
        strBattleEnd = StormLocalization.Get("clubfb_battle_end_time");

        // The config times are in milliseconds. Dividing by 1000 gives seconds within a day, the
        // unit Update compares them against.
        timeBattleStart = StaticDataCenter.GetClubConstVO().battleTime / 1000;
        timeBattleEnd = StaticDataCenter.GetClubConstVO().closeTime / 1000;

        // 请求数据 
        RequestDataFromDataCenter(true);
    }

    protected override void _OnClose()
    {
        RequestDataFromDataCenter(false);
        instance = null;
    }

    // 注册数据刷新事件
    private void RequestDataFromDataCenter(bool active)
    {
        if (active)
        {
            // Both callbacks end in RefreshUI. They must be removed with the same methods in
            // _OnClose so that a closed panel is no longer redrawn.
            DynamicDataCenter.RequestData(EmDataType.CLUB_BATTLE_MY_HERO, MyHeroHelpSuccess, true);
            DynamicDataCenter.RequestData(EmDataType.CLUB_BATTLE_HERO_UPDATE, RefreshClubHero, true);
        }
        else
        {
            DynamicDataCenter.RemoveCallBack(EmDataType.CLUB_BATTLE_MY_HERO, MyHeroHelpSuccess);
            DynamicDataCenter.RemoveCallBack(EmDataType.CLUB_BATTLE_HERO_UPDATE, RefreshClubHero);
        }
    }

    // 定时刷新
    void Update()
    {
        // Counts with unscaled time so that pausing or slowing game time does not stall the clock.
        timer -= Time.unscaledDeltaTime;

        // The countdown is recomputed only while the label is visible. Otherwise timer keeps
        // falling, and the next visible frame updates immediately.
        if (timer < 0f && btmLabelTime.gameObject.activeInHierarchy)
        {
            long serverTime = SystemDataCenter.GetServerLocalTime();

            // Schedules the next tick for the next whole server second. For example, a time ending
            // in 250 ms gives 1 − 0.25, so timer becomes 0.75 s.
            timer = 1f - (serverTime % 1000) / 1000f;

            // Converts to seconds and keeps only the position within the day (86,400 seconds), the
            // same unit as timeBattleStart and timeBattleEnd.
            serverTime /= 1000;
            serverTime %= 24 * 60 * 60;

            // Before the start it counts down to the start; between start and end it counts down
            // to the end.
            if (serverTime < timeBattleStart)
            {
                btmLabelTime.text = string.Format(strBattleStart, MUtils.GetHourMinSecond((int)(timeBattleStart - serverTime)));
            }
            else if (serverTime < timeBattleEnd)
            {
                btmLabelTime.text = string.Format(strBattleEnd, MUtils.GetHourMinSecond((int)(timeBattleEnd - serverTime)));
            }
            else
            {
                // Once the battle has ended, the countdown targets the next day's start. With a
                // start of 72,000 s and a current time of 79,200 s, this gives 72,000 − 79,200 +
                // 86,400 = 79,200 s.
                btmLabelTime.text = string.Format(strBattleStart, MUtils.GetHourMinSecond((int)(timeBattleStart - serverTime + 24 * 60 * 60)));
            }
        }
    }
    #endregion

    /// <summary>
    /// Chooses infoState and then redraws all three areas. A running battle forces IS_FIGHT.
    /// Otherwise the state is chosen only from NONE, so a state entered through the bottom button
    /// survives later data updates.
    /// </summary>
    public void RefreshUI()
    {
        if (ClubBattleDataCenter.IsFighting())
        {
            infoState = INFOMATION_IS_FIGHT;
        }
        else if (infoState == INFOMATION_NONE)
        {
            if (ClubBattleDataCenter.IsMyHeroHelped())
            {
                infoState = INFOMATION_WAIT_FIGHT;
            }
            else
            {
                infoState = INFOMATION_WAIT_SUPPORT;
            }
        }

        RefreshTop();
        RefreshBottom();
        RefreshArrow();
    }

    /// <summary>
    /// 刷新上面的部分。
    /// </summary>
    public void RefreshTop()
    {
        // 刷新名字
        if (castleName != null)
        {
            ClubBattleTemplateVO templateCastle = ClubBattleTemplateVODataCenter.GetTemplateVO(castleId);
            // The shown name is the localization key formed from the castle template's nameID plus
            // "_desc".
            castleName.text = StormLocalization.Get(templateCastle.nameID + "_desc");
        }

        // 刷新站位
        bool hasMySelf = false;
        List<ClubHeroHelpInfo> heroList = ClubBattleDataCenter.GetCastleHeroList(castleId);

        // Each slot up to CLUB_BATTLE_CASTLE_HERO_SIZE gets the posted hero at that index or is
        // cleared. Filled slots route clicks to OnHeroUpItemClicked by method name, so renaming
        // that method breaks the click.
        for (int index = 0; index < CLUB_BATTLE_CASTLE_HERO_SIZE; ++index)
        {
            if (index < heroList.Count)
            {
                upHeroCtrlArray[index].SetHeroHelpInfo(heroList[index]);
                upHeroCtrlArray[index].SetCallback(gameObject, "OnHeroUpItemClicked", true);

                // The marker moves under every slot whose rolekey equals the player's role key, so
                // the last match keeps it. It is hidden when no slot matches.
                if (heroList[index].rolekey == RoleDataCenter.roleInfoData.roleInfoBean.roleKey)
                {
                    hasMySelf = true;
                    mySelfMark.transform.parent = upHeroCtrlArray[index].transform;
                    mySelfMark.transform.localPosition = MYSELF_LOCAL_POS;
                }
            }
            else
            {
                upHeroCtrlArray[index].SetHeroHelpInfo(null);
                upHeroCtrlArray[index].SetCallback(null, null, true);
            }
        }

        mySelfMark.gameObject.SetActive(hasMySelf);
    }

    /// <summary>
    /// 刷新底部的部分。
    /// </summary>
    public void RefreshBottom(bool refreshHeroList = true)
    {
        // castle is used only in the IS_FIGHT case. Every call in this class leaves
        // refreshHeroList at its default of true.
        ClubCastleInfo castle = ClubBattleDataCenter.GetCastleInfo(castleId);
        // INFOMATION_NONE has no case, so nothing is redrawn in that state.
        switch (infoState)
        {
            case INFOMATION_WAIT_SUPPORT:
                ShowBottomInfomation(StormLocalization.Get("CommunitySupport_others"));
                if (refreshHeroList)
                {

                    HideBottomHeroList();
                }
                break;

            case INFOMATION_IS_SUPPORT:
                HideBottomInfomation();
                if (refreshHeroList)
                {
                    RefreshMyHeroList();
                }
                break;

            case INFOMATION_IS_CHANGE:
                HideBottomInfomation();
                if (refreshHeroList)
                {
                    RefreshClubFreeHeroList();
                }
                break;

            case INFOMATION_WAIT_FIGHT:
                if (refreshHeroList)
                {
                    HideBottomHeroList();
                }
                // The button is green only when the player's club job allows changing heroes
                // (changeHero == 1). When it is grey, OnBottomButton shows a tip instead of
                // switching state.
                ShowBottomInfomation(StormLocalization.Get("clubfb_switchhero"), ClubDataCenter.myJobTempData.changeHero == 1);
                break;

            case INFOMATION_IS_FIGHT:
                // The start button appears only on the player's own castle while its PVE is not
                // complete. Other castles show the explanation without a button.
                if (castleId == ClubBattleDataCenter.myCastleId && castle.isCompletePve == 0)
                {
                    ShowBottomInfomation(StormLocalization.Get("clubfb_beginbattle"));
                }
                else
                {
                    ShowBottomInfomation(null);
                }
                HideBottomHeroList();
                break;
        }
    }

    /// <summary>
    /// 刷新左右箭头的显示与否。
    /// </summary>
    public void RefreshArrow()
    {
        // Arrows show only when there is more than one castle to cycle through.
        if (ClubBattleDataCenter.castleCount > 1)
        {
            arrowLeft.SetActive(true);
            arrowRight.SetActive(true);
        }
        else
        {
            arrowLeft.SetActive(false);
            arrowRight.SetActive(false);
        }
    }


    /// <summary>
    /// 英雄站位更新后回调刷新
    /// </summary>
    public void RefreshClubHero(params object[] obj)
    {
        // Callback for CLUB_BATTLE_HERO_UPDATE. The payload is ignored and the whole panel is
        // redrawn from ClubBattleDataCenter.
        RefreshUI();
    }

    /// <summary>
    /// 刷新左边的社团空闲英雄列表。
    /// </summary>
    public void RefreshClubFreeHeroList()
    {
        btmLabelTitle.text = StormLocalization.Get("ArenaLineUp_own");
        btmHeroGrid.gameObject.SetActive(true);
        // Castle id 0 is queried for this list. Clicks on its items go to OnClubHeroItemClicked by
        // name.
        List<ClubHeroHelpInfo> dataList = ClubBattleDataCenter.GetCastleHeroList(0);
        btmHeroGrid.SetInfoList<ClubHeroHelpInfo>(dataList, heroListItemPrefab, false);
        btmHeroGrid.SetCallBackFunction(gameObject, "OnClubHeroItemClicked", true);
    }

    /// <summary>
    /// 某个社团英雄上站。
    /// </summary>
    public void ClubHeroUp(ClubHeroHelpInfo info)
    {
        if (info == null)
        {
            Debug.LogError("ClubHeroUp: ClubHeroHelpInfo is null.");
            return;
        }
        // Only sends the request. The slot row changes when the hero update event later calls
        // RefreshClubHero.
        ClubBattleCGMessage.CG_Club_Help_Hero_Up(ClubDataCenter.clubInfo.id, info.rolekey, castleId);
    }

    /// <summary>
    /// 某个社团英雄下站。
    /// </summary>
    public void ClubHeroDown(ClubHeroHelpInfo info)
    {
        if (info == null)
        {
            Debug.LogError("ClubHeroDown: ClubHeroHelpInfo is null.");
            return;
        }
        // Only sends the request; the row is redrawn through RefreshClubHero.
        ClubBattleCGMessage.CG_Club_Help_Hero_Down(ClubDataCenter.clubInfo.id, info.rolekey, castleId);
    }

    /// <summary>
    /// 显示某个英雄的详情。
    /// </summary>
    public void ShowHeroDetail(ClubHeroHelpInfo info)
    {
        UIPanelManagerClub.GetInstance().OpenPanelInPath("HeroDetailedAttributePanel", "PanelPrefab/City/", new object[]{info});
    }

    /// <summary>
    /// 刷新底部列表中自己的全部Hero。
    /// </summary>
    public void RefreshMyHeroList()
    {
        // Binds every hero the player owns, sorted by power, and routes clicks to
        // OnMyHeroItemClicked by name.
        btmHeroGrid.gameObject.SetActive(true);
        heroDataList = HeroDataCenter.GetHeroData();
        heroDataList.Sort(HeroDataCenter.SortHeroByPower);
        btmHeroGrid.SetInfoList<HeroData>(heroDataList, heroListItemPrefab, false);
        btmHeroGrid.SetCallBackFunction(gameObject, "OnMyHeroItemClicked", true);
        btmLabelTitle.text = StormLocalization.Get("ArenaLineUp_own");
        if (btmLabelCost != null)
        {
            // The cost is helpCost from the club level template at
            // ClubBattleDataCenter.fightLevel. If no template exists, the label keeps its old
            // text.
            ClubLevelTemplateVO clubLevelTml = ClubLevelTemplateVODataCenter.GetTemplateVO(ClubBattleDataCenter.fightLevel);
            if (clubLevelTml != null)
            {
                btmLabelCost.text = clubLevelTml.helpCost.ToString();
            }            
        }
        if (btmGoCost != null)
        {
            btmGoCost.gameObject.SetActive(true);
        }
    }



    /// <summary>
    /// 隐藏底部左边的列表。
    /// </summary>
    public void HideBottomHeroList()
    {
        // Also hides the cost block that RefreshMyHeroList shows.
        btmHeroGrid.ClearObjList();
        btmHeroGrid.gameObject.SetActive(false);
        if (btmGoCost != null)
        {
            btmGoCost.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 显示底部右边的说明。
    /// </summary>
    /// <param name="buttonText">按钮文字。如果不显示按钮，传null。</param>
    /// <param name="green">按钮是否为绿色。</param>
    public void ShowBottomInfomation(string buttonText, bool green = true)
    {
        // A null text hides only the button; the explanation block is still shown.
        if (buttonText == null)
        {
            sprModify.gameObject.SetActive(false);
        }
        else
        {
            btmLabelButton.text = btmLabelGrey.text = buttonText;
            sprModify.gameObject.SetActive(true);
            string spriteName = green ? SPRITE_BUTTON_GREEN : SPRITE_BUTTON_GREY;
            btmModify.normalSprite = spriteName;
            sprModify.spriteName = spriteName;
            btmLabelButton.gameObject.SetActive(green);
            btmLabelGrey.gameObject.SetActive(!green);
        }

        btmLabelTitle.text = StormLocalization.Get("clubfb_info_title");
        // The description key ends with the last decimal digit of castleId, so castle 23 reads
        // "clubfb_info_des3".
        int index = this.castleId % 10;
        btmLabelInfomation.text = StormLocalization.Get("clubfb_info_des" + index);

        btmGoInfomation.gameObject.SetActive(true);
    }

    /// <summary>
    /// 隐藏底部右边的说明。
    /// </summary>
    public void HideBottomInfomation()
    {
        btmGoInfomation.gameObject.SetActive(false);
    }

    /// <summary>
    /// 上阵成功回调
    /// </summary>
    public void MyHeroHelpSuccess(params object[] obj)
    {
        // Ignores an empty payload. Otherwise it confirms the posting with a tip and moves to
        // WAIT_FIGHT, which RefreshUI keeps unless a battle is running.
        if (obj == null || obj.Length == 0) return;

        UIPopTipsManager.PopText(StormLocalization.Get("club_myhero_up_success"));

        infoState = INFOMATION_WAIT_FIGHT;
        RefreshUI();
    }

    /// <summary>
    /// 自己的某个Hero上阵。
    /// </summary>
    public void MyHeroUp(int heroId)
    {
        // Sends the club id, hero id and displayed castle. The panel state changes only when
        // MyHeroHelpSuccess runs.
        ClubBattleCGMessage.CG_Club_Help_Hero(ClubDataCenter.clubInfo.id, heroId, castleId);
    }

    /// <summary>
    /// 开始PVE闯关。
    /// </summary>
    public void StartBattlePVE()
    {
        // Uses the player's own castle, not the displayed one. With no challenges left, it offers
        // to buy one at clubBattleCost instead of starting.
        ClubCastleInfo currentCastle = ClubBattleDataCenter.GetMyCastleInfo();
        if (currentCastle.challenge == 0)
        {
            string content = string.Format(StormLocalization.Get("clubfb_buy_times"), StaticDataCenter.GetClubConstVO().clubBattleCost);
            MUtils.ShowNotice(content, SureBuyFightTimes, CancelBuyFightTimes);
        }
        else
        {
            Main.StartClubPVEScene(currentCastle.waveId);
        }
    }

    /// <summary>
    /// 取消购买战斗次数。
    /// </summary>
    private void CancelBuyFightTimes()
    {
    }

    /// <summary>
    /// 确认购买战斗次数。
    /// </summary>
    private void SureBuyFightTimes()
    {
        // The purchase for the player's own castle is sent only when the diamond check for
        // clubBattleCost passes.
        if (MUtils.CheckUserDiamondAndShowNotice(StaticDataCenter.GetClubConstVO().clubBattleCost))
        {
            ClubBattleCGMessage.CG_Club_BuyChallenge_Info(RoleDataCenter.roleInfoData.roleInfoBean.clubId, ClubBattleDataCenter.myCastleId);
        }        
    }

    /// <summary>
    /// Hero picked in OnMyHeroItemClicked, kept until the confirmation calls OnMyHeroConfirm.
    /// </summary>
    private int selectHeroId;

    /// <summary>
    /// 单击自己的的Hero。
    /// </summary>
    /// <param name="heroItem"></param>
    public void OnMyHeroItemClicked(ClubFbHeroItem heroItem)
    {        
        selectHeroId = heroItem.myHeroData.heroTmpl.heroID;
        // The notice calls back by method name on this GameObject, so OnMyHeroConfirm and OnCancel
        // must keep these names.
        MUtils.ShowNotice(StormLocalization.Get("club_myhero_up"), gameObject, "OnMyHeroConfirm", "OnCancel");
    }

    public void OnMyHeroConfirm()
    {
        MyHeroUp(selectHeroId);
    }

    public void OnCancel()
    {

    }

    /// <summary>
    /// 单击某个社团英雄时候的响应回调。
    /// </summary>
    /// <param name="heroItem">被执行命令的Hero英雄。</param>
    public void OnClubHeroItemClicked(ClubFbHeroItem heroItem)
    {
        // Only a club job with changeHero set may post club heroes.
        if (ClubDataCenter.myJobTempData.changeHero == 0) return;
        ClubHeroUp(heroItem.clubHeroHelpInfo);
    }

    /// <summary>
    /// 某个位置被点击时候的操作。
    /// </summary>
    /// <param name="heroItem"></param>
    public void OnHeroUpItemClicked(ClubFbHeroItem heroItem)
    {
        // Removing a hero from a slot needs three things: no running battle, the change
        // permission, and the IS_CHANGE state. In every other case the click shows the hero's
        // details.
        if (ClubBattleDataCenter.IsFighting() || ClubDataCenter.myJobTempData.changeHero == 0
            || infoState != INFOMATION_IS_CHANGE)
        {
            ShowHeroDetail(heroItem.clubHeroHelpInfo);
            return;
        }
        else
        {
            ClubHeroDown(heroItem.clubHeroHelpInfo);
        }
    }

    #region Button Methods

    /// <summary>
    /// 左箭头按钮。
    /// </summary>
    public void OnBtnLeft()
    {
        // Only the top and bottom are redrawn. infoState carries over, so the new castle opens in
        // the same mode.
        castleId = ClubBattleDataCenter.GetNextCastle(castleId, true);

        RefreshTop();
        RefreshBottom();
    }

    /// <summary>
    /// 右箭头按钮。
    /// </summary>
    public void OnBtnRight()
    {
        castleId = ClubBattleDataCenter.GetNextCastle(castleId, false);

        RefreshTop();
        RefreshBottom();
    }

    /// <summary>
    /// 两个按钮都有可能。
    /// </summary>
    public void OnBottomButton()
    {
        // WAIT_SUPPORT opens the player's hero list. WAIT_FIGHT opens the club hero list when
        // changes are allowed and otherwise shows a white tip. IS_FIGHT starts PVE. Other states
        // ignore the press.
        if (infoState == INFOMATION_WAIT_SUPPORT)
        {
            infoState = INFOMATION_IS_SUPPORT;
            RefreshBottom();
        }
        else if (infoState == INFOMATION_WAIT_FIGHT)
        {
            if (ClubDataCenter.myJobTempData.changeHero == 1)
            {
                infoState = INFOMATION_IS_CHANGE;
                RefreshBottom();
            }
            else
            {
                UIPopTipsManager.PopText(StormLocalization.Get("clubfb_change_tip"), true, "ffffff");
            }
        }
        else if (infoState == INFOMATION_IS_FIGHT)
        {
            StartBattlePVE();
        }
    }
    #endregion
}
