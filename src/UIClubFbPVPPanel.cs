/*
 * Shows the PVP boss stage of a club castle: its name and description, a rank list with each
 * role's HP percentage, the boss model, the challenge count, inspire info, and the fight and
 * lineup buttons. _OnOpen takes the castle id, draws the description and ranks, and subscribes to
 * four data events that fill in boss, inspire, challenge and button details as they arrive;
 * _OnClose unsubscribes and releases the display model. clubCastleinfo is the state every method
 * reads, and the arrow buttons replace it and redraw. Purchases and inspires first go through a
 * confirmation panel that calls back by method name, then send a request to the server.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIClubFbPVPPanel : UIPanelCtrlBase
{
    /// <summary>
    /// Localization keys for the tips and labels used below.
    /// </summary>
    private const string CLUB_BATTLE_PVP_COMPLATETODAY = "club_battle_pvp_complatetoday";
    private const string CLUB_BATTLE_PVP_INSPIRE_COUNT = "club_battle_pvp_inspire_count";
    private const string CLUB_BATTLE_PVP_INSPIRE_COUNT_MAX = "club_battle_pvp_inspire_count_max";
    private const string CLUB_BATTLE_PVP_INSPIRE_PERCENT = "club_battle_pvp_inspire_percent";
    private const string CLUB_BATTLE_PVP_INSPIRE_COUNT_MAX_VIP = "club_battle_pvp_inspire_count_max_vip"; 
    private const string CLUB_BATTLE_PVE_UNCOMPLATETODAY = "club_battle_pve_uncomplatetoday";
    private const string CLUBBATTLE_PVE_POSTED_CANOTFIGHT_NOHEROIN = "clubbattle_pve_posted_canotfight_noheroin";

    public UILabel lblBossName;
    public UITexture bossImg;
    public UILabel lblTodayCanFightTimes;
    public UILabel inspireTimes;
    public UILabel inspirePercentage;
    public UIButton fightBtn;
    public UILabel fightLabel;
    public GameObject btnChangeTeam;
    public UIButton inspireBtn;
    public GameObject isFinishClub;
    /// <summary>
    /// Rank rows are filled in rank order. Rows beyond the data are hidden, and data beyond the
    /// rows is not shown.
    /// </summary>
    public List<ClubPVPBattleResultRankCtrl> rankList = new List<ClubPVPBattleResultRankCtrl>();

    public UILabel panelName;
    public UILabel castleDesLabel;
    /// <summary>
    /// Castle shown. clubCastleinfo holds its info and is fetched again whenever castleId changes.
    /// </summary>
    private int castleId;
    private ClubCastleInfo clubCastleinfo;

    protected override void _OnOpen(params object[] obj)
    {
        // Without an argument, castleId and clubCastleinfo keep what they held. Every drawing
        // method returns early while clubCastleinfo is null.
        if (obj.Length > 0)
        {
            castleId = (int)obj[0];
            clubCastleinfo = ClubBattleDataCenter.GetCastleInfo(castleId);
        }

        ShowBattleDes();
        ShowBattleRank();

        DisplayModelManager.ShowBackground(5);

        RequestDataFromDataCenter(true);
        SetBtnLabelInfo();
    }

    /// <summary>
    /// Redraws the fight label when the panel comes back, so it matches any lineup change made
    /// meanwhile.
    /// </summary>
    protected override void _OnResume()
    {
        SetBtnLabelInfo();
    }

    private void SetBtnLabelInfo(params object[] paramsobj)
    {
        if (clubCastleinfo == null) return;
        // With a PVP lineup the button reads as fight and fights. With none it gets the other
        // label, and OnFightBtnClicked opens the lineup panel instead.
        if (clubCastleinfo.heroXYInfoPvpList.Count > 0)
        {
            fightLabel.text = StormLocalization.Get("WorldBoss_Button_Fight");
        }
        else
        {
            fightLabel.text = StormLocalization.Get("OrnamentPick_doubtful");
        }
    }

    protected override void _OnClose()
    {
        RequestDataFromDataCenter(false);
        DisplayModelManager.Release();
    }

    /// <summary>
    /// 数据监听
    /// </summary>
    private void RequestDataFromDataCenter(bool active)
    {
        if (active)
        {
            // These events drive ShowBossInfo, ShowInspireInfo, ShowChallengeNum and
            // SetBtnLabelInfo. The same methods are removed in _OnClose.
            DynamicDataCenter.RequestData(EmDataType.CLUB_BATTLE_ENTER, ShowBossInfo, true);
            DynamicDataCenter.RequestData(EmDataType.CLUB_BATTLE_MY_INSPIRE, ShowInspireInfo, true);
            DynamicDataCenter.RequestData(EmDataType.CLUB_BATTLE_BUY_CHALLENGE, ShowChallengeNum, true);
            DynamicDataCenter.RequestData(EmDataType.CLUB_BATTLE_UPTEAM, SetBtnLabelInfo, true);
        }
        else
        {
            DynamicDataCenter.RemoveCallBack(EmDataType.CLUB_BATTLE_ENTER, ShowBossInfo);
            DynamicDataCenter.RemoveCallBack(EmDataType.CLUB_BATTLE_MY_INSPIRE, ShowInspireInfo);
            DynamicDataCenter.RemoveCallBack(EmDataType.CLUB_BATTLE_BUY_CHALLENGE, ShowChallengeNum);
            DynamicDataCenter.RemoveCallBack(EmDataType.CLUB_BATTLE_UPTEAM, SetBtnLabelInfo);
        }
    }

    /// <summary>
    /// 显示排名
    /// </summary>
    private void ShowBattleRank()
    {
        if (clubCastleinfo != null)
        {
            // Sorts the castle's own list in place, ascending by rank with null entries first, so
            // the shared data stays sorted after this call.
            clubCastleinfo.clubBattleRPvpRankInfoList.Sort(ComparePVPRankByRankNum);

            for (int i = 0; i < rankList.Count; i++)
            {
                if (i < clubCastleinfo.clubBattleRPvpRankInfoList.Count)
                {
                    rankList[i].gameObject.SetActive(true);
                    rankList[i].SetInfo(clubCastleinfo.clubBattleRPvpRankInfoList[i].rank, clubCastleinfo.clubBattleRPvpRankInfoList[i].roleName,
                        clubCastleinfo.clubBattleRPvpRankInfoList[i].percentageHp);
                }
                else
                {
                    rankList[i].gameObject.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// 显示说明
    /// </summary>
    private void ShowBattleDes()
    {
        if (clubCastleinfo == null) return;

        ClubBattleTemplateVO templateCastle = ClubBattleTemplateVODataCenter.GetTemplateVO(castleId);

        if (templateCastle != null)
        {
            panelName.text = StormLocalization.Get(templateCastle.nameID + "_pvp");
            castleDesLabel.text = StormLocalization.Get(templateCastle.PVPLevelDes);
        }
    }

    /// <summary>
    /// 显示Boss信息。
    /// </summary>
    private void ShowBossInfo(params object[] paramsobj)
    {
        if (clubCastleinfo == null) return;
        // A castle whose boss id is below 1 draws nothing here, and the buttons below are left as
        // they are.
        if (clubCastleinfo.bossId < 1) return;

        HeroTemplateVO templeteHero = HeroTemplateVODataCenter.GetTemplateVO(clubCastleinfo.bossId);
        if (templeteHero != null)
        {
            DisplayModelManager.ShowModel(templeteHero.model, false);
        }

        ShowChallengeNum(null);

        if (clubCastleinfo != null)
        {
            // The fight and change-team buttons appear only on the player's own castle. Inspiring
            // stays enabled until today's PvP is complete.
            fightBtn.gameObject.SetActive(castleId == ClubBattleDataCenter.myCastleId);
            btnChangeTeam.gameObject.SetActive(castleId == ClubBattleDataCenter.myCastleId);
            inspireBtn.isEnabled = clubCastleinfo.isCompletePvP == 0;
            isFinishClub.SetActive(clubCastleinfo.isFinishPvp == 1);
        }
    }

    /// <summary>
    /// 显示今天剩余可挑战次数。
    /// </summary>
    private void ShowChallengeNum(params object[] paramsobj)
    {
        // Club constants are read from template id 1.
        ClubConstantTemplateVO templateVO = ClubConstantTemplateVODataCenter.GetTemplateVO(1);

        if (templateVO != null && clubCastleinfo != null)
        {
            if (clubCastleinfo.isCompletePvP == 1)
            {
                lblTodayCanFightTimes.gameObject.SetActive(false);
            }
            else
            {
                lblTodayCanFightTimes.gameObject.SetActive(true);
                // Shows the castle's challenge count over clubBattleNum, so 2 and 3 give "2/3".
                // The label is hidden once PvP is complete.
                lblTodayCanFightTimes.text = string.Format("{0}/{1}", clubCastleinfo.challenge, templateVO.clubBattleNum);
            }
        }
    }

    /// <summary>
    /// 显示鼓舞信息。
    /// </summary>
    private void ShowInspireInfo(params object[] paramsobj)
    {
        if (clubCastleinfo == null) return;
        // Expects the inspire message as the first argument. An empty call logs an error, and an
        // argument of another type is ignored.
        if (paramsobj.Length == 0)
        {
            Debug.LogError("ShowInspireInfo paramsobj.Length Error 0");
            return;
        }
        GC_Club_Battle_Inspire_Msg msg = paramsobj[0] as GC_Club_Battle_Inspire_Msg;

        if (msg == null) return;

        // The count uses ClubBattleDataCenter.myInspireCount. The percentage uses the template for
        // the inspireCount carried in the message, with attribute divided by 100 before
        // formatting, so 500 shows as 5.
        inspireTimes.text = string.Format(StormLocalization.Get(CLUB_BATTLE_PVP_INSPIRE_COUNT), ClubBattleDataCenter.myInspireCount);

        ClubInspirePVPTemplateVO templateVO = ClubInspirePVPTemplateVODataCenter.GetTemplateVO(msg.clubHeroInspireInfo.inspireCount);
        if (templateVO == null)
        {
            return;
        }

        inspirePercentage.text = string.Format(StormLocalization.Get(CLUB_BATTLE_PVP_INSPIRE_PERCENT), (templateVO.attribute/100));
    }

    /// <summary>
    /// 挑战按钮事件。
    /// </summary>
    public void OnFightBtnClicked()
    {
        // Same lineup check as SetBtnLabelInfo, so the action matches the label.
        if (clubCastleinfo.heroXYInfoPvpList.Count > 0)
        {
            Fight();
        }
        else
        {
            OnChangeTeamBtnClicked();
        }
    }

    private void Fight()
    {
        if (clubCastleinfo != null)
        {
            // Checks run in order: own castle, PVE finished today, PvP not yet finished. The first
            // check that fails shows its tip and stops.
            if (clubCastleinfo.castleId != ClubBattleDataCenter.myCastleId)
            {                
                UIPopTipsManager.PopText(StormLocalization.Get(CLUBBATTLE_PVE_POSTED_CANOTFIGHT_NOHEROIN));
                return;
            }
            if (clubCastleinfo.isCompletePve == 0)
            {                
                UIPopTipsManager.PopText(StormLocalization.Get(CLUB_BATTLE_PVE_UNCOMPLATETODAY));
                return;
            }
            if (clubCastleinfo.isCompletePvP == 1)
            {                
                UIPopTipsManager.PopText(StormLocalization.Get(CLUB_BATTLE_PVP_COMPLATETODAY));
                return;
            }
            // With challenges left, it marks the PVP type as the club boss before requesting the
            // fight with the club formation. With none, it moves into the purchase flow.
            if (clubCastleinfo.challenge > 0)
            {
                PvpDataCenter.pvpType = EmPVPType.ClubBoss;
                ClubBattleDataCenter.RequestChallenge((byte)EmFormationType.Club);
            }
            else
            {
                OnBuyFightTimesClicked();
            }
        }
    }

    /// <summary>
    /// 挑战次数按钮的事件。
    /// </summary>
    public void OnBuyFightTimesClicked()
    {
        // Acts only when no challenges remain. The cost comes from constants template 1, or 0 if
        // it is missing. With enough gold, the money panel confirms and calls SureBuyFightTimes by
        // name; otherwise the diamond source panel opens.
        if (clubCastleinfo != null && clubCastleinfo.challenge == 0)
        {
            int value = 0;
            ClubConstantTemplateVO templateVO = ClubConstantTemplateVODataCenter.GetTemplateVO(1);
            if (templateVO != null)
            {
                value = templateVO.clubBattleCost;
            }
            if (RoleDataCenter.CheckGoldEnough(value))
            {
                UIMoneyPanel.ShowPanel(ENoticType.GoldEnough, value, false, this.gameObject, "SureBuyFightTimes");
            }
            else
            {
                UIPanelManagerGlobal.GetInstance().OpenPanel("MaterialOriginPanel", new object[]{0, EItemType.Diamond});
            }
        }
    }

    /// <summary>
    /// 确认购买挑战次数。
    /// </summary>
    private void SureBuyFightTimes()
    {
        ClubBattleCGMessage.CG_Club_BuyChallenge_Info(RoleDataCenter.roleInfoData.roleInfoBean.clubId, clubCastleinfo.castleId);
    }

    /// <summary>
    /// 鼓舞按钮的事件。
    /// </summary>
    public void OnInspireBtnClick()
    {
        // Looks up the next inspire level; a missing template means the last level has been
        // reached. The VIP cap is checked next: with 3 inspires used and clubInspire 3, the VIP
        // limit tip shows. The cost is checked only below both limits.
        ClubInspirePVPTemplateVO templateVO = ClubInspirePVPTemplateVODataCenter.GetTemplateVO(ClubBattleDataCenter.myInspireCount + 1);

        if (templateVO == null)
        {
            UIPopTipsManager.PopText(StormLocalization.Get(CLUB_BATTLE_PVP_INSPIRE_COUNT_MAX));
            return;
        }

        VipPrivilegeTemplateVO templateVipPrivilege = RoleDataCenter.GetVipPrivilegeTemplateVo();
        // Without a VIP template, the click does nothing.
        if (templateVipPrivilege == null)
        {
            return;
        }
        if(ClubBattleDataCenter.myInspireCount >= templateVipPrivilege.clubInspire)
        {
            UIPopTipsManager.PopText(StormLocalization.Get(CLUB_BATTLE_PVP_INSPIRE_COUNT_MAX_VIP));
        }
        else if (RoleDataCenter.CheckGoldEnough(templateVO.cost))
        {
            UIMoneyPanel.ShowPanel(ENoticType.GoldEnough, templateVO.cost, false, this.gameObject, "SureInspire");
        }
        else
        {
            UIPanelManagerGlobal.GetInstance().OpenPanel("MaterialOriginPanel", new object[]{0, EItemType.Diamond});
        }
    }

    private void SureInspire()
    {
        ClubBattleCGMessage.CG_Club_Battle_Inspire(RoleDataCenter.roleInfoData.roleInfoBean.clubId);
    }

    /// <summary>
    /// 左箭头按钮的事件。
    /// </summary>
    public void OnBtnLeft()
    {
        // Moves to the neighbouring castle and redraws the description, ranks and boss info.
        // ShowBossInfo also redraws the challenge count.
        castleId = ClubBattleDataCenter.GetNextCastle(castleId, true);
        clubCastleinfo = ClubBattleDataCenter.GetCastleInfo(castleId);

        ShowBattleDes();
        ShowBattleRank();
        ShowBossInfo(null);
    }

    /// <summary>
    /// 右箭头按钮的事件。
    /// </summary>
    public void OnBtnRight()
    {
        castleId = ClubBattleDataCenter.GetNextCastle(castleId, false);
        clubCastleinfo = ClubBattleDataCenter.GetCastleInfo(castleId);

        ShowBattleDes();
        ShowBattleRank();
        ShowBossInfo(null);
    }

    /// <summary>
    /// 帮助按钮的事件。
    /// </summary>
    public void OnHelpBtnClicked()
    {

    }

    /// <summary>
    /// 改变阵容按钮的事件。
    /// </summary>
    public void OnChangeTeamBtnClicked()
    {
        UIPanelManagerClub.GetInstance().OpenPanel("ClubFbPvpLineUpPanel", new object[0]);
    }

    /// <summary>
    /// 比较2个战报。
    /// </summary>
    private static int ComparePVPRankByRankNum(ClubBattlePvpRankInfo x, ClubBattlePvpRankInfo y)
    {
        // Orders null entries before any other entry, and the rest by rank ascending, so ranks 3
        // and 1 sort as 1, 3.
        if (x == null)
        {
            if (y == null)
            {
                return 0;
            }
            else
            {
                return -1;
            }
        }
        else
        {
            if (y == null)
            {
                return 1;
            }
            return x.rank.CompareTo(y.rank);
        }
    }
}
