/*
 * Builds the tabbed ranking screen: a list of tabs from the rank templates, one shared grid for
 * the selected board, and a line with the player's own rank and value. Opening registers six data
 * callbacks and selects a starting tab; selecting a tab either redraws from data RankingDataCenter
 * already holds or sends requests. Every callback first checks showingRankType, so data for a
 * board not on screen is ignored until its tab is chosen. Each board type has its own row prefab
 * and a click handler named by string.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One tab in the board list; it keeps its board type so a click can switch boards.
/// </summary>
public class UITotalRankItemDetail : UISuperGridItemCtrl
{
    public UILabel lightNameLabel;
    public UILabel darkNameLabel;
    public GameObject selectBg;
    public GameObject normalBg;

    public ERankingType rankingType;

    public override void SetInfo(UISuperGridItemInfo data)
    {
        // Rows whose data isn't a RankTemplateVO are left unchanged.
        RankTemplateVO vo = data.mDataBase as RankTemplateVO;
        if (vo == null)
        {
            return;
        }

        rankingType = (ERankingType)vo.rankType;
        // Both labels carry the same name, and SetSelectedState shows only one of them.
        darkNameLabel.text = StormLocalization.Get(vo.rankNameID);
        lightNameLabel.text = darkNameLabel.text;
    }

    /// <summary>
    /// True gives the selected look and false the normal look; only one of each pair is active.
    /// </summary>
    public override void SetSelectedState(bool tf)
    {
        selectBg.SetActive(tf);
        normalBg.SetActive(!tf);
        lightNameLabel.gameObject.SetActive(tf);
        darkNameLabel.gameObject.SetActive(!tf);
    }
}

public class UITotalRankingPanel : UIPanelCtrlBase
{
    public UISuperGrid rankGrid;
    public GameObject rankPvpPerfab;
    public GameObject rankPowerPerfab;
    public GameObject rankFubenPerfab;
    public GameObject rankHeroPerfab;
    public GameObject rankEquipmentPerfab;
    public GameObject rankOrnamentPerfab;
    public GameObject rankClubPerfab;
    public GameObject rankTowerPrefab;
    public GameObject rankCompetitionPrefab;
    public UILabel selftValueTileLabel;
    public UILabel selfValueLabel;
    public UILabel selftRankLabel;
    public GameObject starImage;

    public UISuperGrid rankTabListGrid;
    public GameObject rankTabPrefab;
    /// <summary>
    /// The tab now shown as selected; OnRankTabClick turns its highlight off before moving to
    /// another tab.
    /// </summary>
    private UITotalRankItemDetail curSelectedTab;

    /// <summary>
    /// None means no board is shown yet; OnTabSelected skips any board type equal to this value.
    /// </summary>
    private ERankingType showingRankType = ERankingType.None;
    
    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen(obj);

        if (obj.Length == 0)
        {
            showingRankType = ERankingType.None;
        }
        else
        {
            // The optional first argument is the board to preselect, unboxed as an int.
            showingRankType = (ERankingType) (int) obj[0];
        }
        RankingDataCenter.OnPanelOpened();
        // Each registration here has a matching RemoveCallBack in _OnClose, and the two lists must
        // stay paired.
        DynamicDataCenter.RequestData(EmDataType.RANKING_SHOW, OnCommonRankListReceived, true);
        DynamicDataCenter.RequestData(EmDataType.RANKING_SELF, OnCommonSelfRankDataRecevied, true);
        DynamicDataCenter.RequestData(EmDataType.RANKING_HERO, OnHeroRankListReceived, true);
        DynamicDataCenter.RequestData(EmDataType.RANKING_EQUIPMENT, OnEquipmentRankListReceived, true);
        DynamicDataCenter.RequestData(EmDataType.RANKING_ORNAMNET, OnOrnamentRankListReceived, true);
        DynamicDataCenter.RequestData(EmDataType.CLUB_SHOW_RANK, OnClubRankDataReceived, true);

        InitTabList();
    }

    protected override void _OnClose()
    {
        base._OnClose();
        DynamicDataCenter.RemoveCallBack(EmDataType.RANKING_SHOW, OnCommonRankListReceived);
        DynamicDataCenter.RemoveCallBack(EmDataType.RANKING_SELF, OnCommonSelfRankDataRecevied);
        DynamicDataCenter.RemoveCallBack(EmDataType.RANKING_HERO, OnHeroRankListReceived);
        DynamicDataCenter.RemoveCallBack(EmDataType.RANKING_EQUIPMENT, OnEquipmentRankListReceived);
        DynamicDataCenter.RemoveCallBack(EmDataType.RANKING_ORNAMNET, OnOrnamentRankListReceived);
        DynamicDataCenter.RemoveCallBack(EmDataType.CLUB_SHOW_RANK, OnClubRankDataReceived);
    }

    private void InitTabList()
    {
        // Cleared so the first call to OnRankTabClick always counts as a change.
        curSelectedTab = null;
        List<RankTemplateVO> dataList = new List<RankTemplateVO>();
        int index = 0;
        for (int i = 0, imax = RankTemplateVODataCenter.instance.array.Length; i < imax; i++)
        {
            RankTemplateVO rankTab = RankTemplateVODataCenter.instance.array[i];
            // The template with rankID 7 becomes a tab only when function 29 is opened for the
            // role; every other template is always listed.
            if (rankTab.rankID == 7)
            {
                if (RoleDataCenter.IsFunctionOpened(29))
                {
                    dataList.Add(rankTab);
                }
            }
            else
            {
                dataList.Add(rankTab);
            }

            // The index is taken only if the matching template was actually added, which the
            // last-element check proves; with three templates, the second being the rankID 7 one
            // left out and the third matching, index becomes 1.
            if (showingRankType != ERankingType.None && showingRankType == (ERankingType)rankTab.rankType
                && dataList.Count > 0 && dataList[dataList.Count - 1] == rankTab)
            {
                index = dataList.Count - 1;
            }
        }
        // The tab grid gets every listed template, and the tab found above is then selected.
        rankTabListGrid.SetInfoList<RankTemplateVO>(dataList, rankTabPrefab, false, true);
        rankTabListGrid.SetCallBackFunction(gameObject, "OnRankTabClick");
        rankTabListGrid.SelectItem(index);

        // Reset so OnTabSelected does not treat the preselected board as already shown and skip
        // loading it.
        showingRankType = ERankingType.None;
        // Running the click handler by hand takes the same path as a user click on that tab.
        OnRankTabClick(rankTabListGrid.itemObjList[index].GetComponent<UITotalRankItemDetail>());
    }

    void OnRankTabClick(UITotalRankItemDetail detail)
    {
        // Clicking the tab that is already selected does nothing.
        if (curSelectedTab != detail)
        {
            if (curSelectedTab != null)
            {
                curSelectedTab.SetSelectedState(false);
            }
            curSelectedTab = detail;
            curSelectedTab.SetSelectedState(true);
            OnTabSelected(detail.rankingType);
        }
    }

    void OnCommonSelfRankDataRecevied(params object[] paras)
    {
        GC_Self_Rank_Msg selfRankData = null;
        // Picks the cached self entry and title for the shown board; the club board and None match
        // no case, leave selfRankData null and return below.
        switch (showingRankType)
        {
            case ERankingType.PvpRanking:
                selfRankData = RankingDataCenter.pvpRankingSelfData;
                selftValueTileLabel.text = StormLocalization.Get("RankingSelfPvp");
                break;
            case ERankingType.PowerRanking:
                selfRankData = RankingDataCenter.powerRankingSelfData;
                selftValueTileLabel.text = StormLocalization.Get("RankingSelfPower");
                break;
            case ERankingType.FubenRanking:
                selfRankData = RankingDataCenter.fuBenRankingSelfData;
                selftValueTileLabel.text = StormLocalization.Get("RankingCurStar");
                break;
            case ERankingType.HeroRanking:
                selfRankData = RankingDataCenter.heroRankingSelfData;
                selftValueTileLabel.text = StormLocalization.Get("Ranking_MyStrongestHeroPower");
                break;
            case ERankingType.EquipmentRanking:
                selfRankData = RankingDataCenter.equipmentRankingSelfData;
                selftValueTileLabel.text = StormLocalization.Get("Ranking_MyScore");
                break;
            case ERankingType.OrnamentRanking:
                selfRankData = RankingDataCenter.ornamentRankingSelfData;
                selftValueTileLabel.text = StormLocalization.Get("Ranking_MyScore");
                break;
            case ERankingType.TowerStarRanking:
                selfRankData = RankingDataCenter.towerRankingSelfData;
                selftValueTileLabel.text = StormLocalization.Get("Ranking_MyStars");
                break;
            case ERankingType.CompetitionRanking:
                selfRankData = RankingDataCenter.competitionRankingSelfData;
                selftValueTileLabel.text = StormLocalization.Get("Ranking_MyScore");
                break;
        }

        // With no cached self data, the self line keeps its previous text.
        if (selfRankData == null) return;
        selfValueLabel.text = selfRankData.rankValue.ToString();

        // A rank of zero or less means unranked and shows the no-rank text.
        if (selfRankData.rank > 0)
        {
            selftRankLabel.text = selfRankData.rank.ToString();
        }
        else
        {
            selftRankLabel.text = StormLocalization.Get("RankingNoRank");
        }

        // The PvP board shows only the rank, hiding the title, value and star.
        if (showingRankType == ERankingType.PvpRanking)
        {
            selftValueTileLabel.gameObject.SetActive(false);
            selfValueLabel.gameObject.SetActive(false);
            starImage.gameObject.SetActive(false);
        }
        else
        {
            selftValueTileLabel.gameObject.SetActive(true);
            selfValueLabel.gameObject.SetActive(true);
            starImage.gameObject.SetActive(true);
        }

        // The value sits right after the title's width, and on the tower board a star goes between
        // them. With the title at x 100 and 80 wide, the star lands at 199 and the value at 218;
        // on other boards the value would be at 180.
        if (showingRankType != ERankingType.TowerStarRanking)
        {
            starImage.SetActive(false);
            Vector3 localPos = selftValueTileLabel.transform.localPosition;
            localPos.x += selftValueTileLabel.localSize.x;
            selfValueLabel.transform.localPosition = localPos;
        }
        else
        {
            starImage.SetActive(true);
            Vector3 localPos = selftValueTileLabel.transform.localPosition;
            localPos.x += selftValueTileLabel.localSize.x + 19;
            starImage.transform.localPosition = localPos;
            localPos.x += 19;
            selfValueLabel.transform.localPosition = localPos;
        }
    }

    /// <summary>
    /// Covers only the boards that use plain RankData rows; the hero, equipment, ornament and club
    /// boards have their own callbacks.
    /// </summary>
    void OnCommonRankListReceived(params object[] paras)
    {
        Debug.Log("-----------OnCommonRankListReceived----------" + showingRankType);
        switch (showingRankType)
        {
            case ERankingType.PvpRanking:
                RefreshGrid(CreateRankList(RankingDataCenter.pvpRankingList), rankPvpPerfab, "OnRankPvpItemClick");
                break;
            case ERankingType.PowerRanking:
                RefreshGrid(CreateRankList(RankingDataCenter.powerRankingList), rankPowerPerfab, "OnRankPowerItemClick");
                break;
            case ERankingType.FubenRanking:
                // These boards reuse OnRankPowerItemClick, which opens the same hero panel as the
                // other player handlers.
                RefreshGrid(CreateRankList(RankingDataCenter.fuBenRankingList), rankFubenPerfab, "OnRankPowerItemClick");
                break;
            case ERankingType.TowerStarRanking:
                RefreshGrid(CreateRankList(RankingDataCenter.towerRankingList), rankTowerPrefab, "OnRankPowerItemClick");
                break;
            case ERankingType.CompetitionRanking:
                RefreshGrid(CreateRankList(RankingDataCenter.competitionRankingData), rankCompetitionPrefab, "OnRankPowerItemClick");
                break;
        }
    }

    public List<RankData> CreateRankList(GC_Show_Rank_Msg msg)
    {
        // A null message gives null, which RefreshGrid treats as an empty board.
        if (msg == null) return null;

        List<RankData> list = new List<RankData>(msg.rankInfoList.Count);
        foreach (RankInfo info in msg.rankInfoList)
        {
            RankData rd = new RankData();
            rd.rankInfo = info;
            list.Add(rd);
        }
        return list;
    }

    public void OnHeroRankListReceived(params object[] paras)
    {
        // Ignored unless the hero board is on screen; OnTabSelected calls this again when that tab
        // is chosen.
        if (showingRankType != ERankingType.HeroRanking) return;
        GC_HeroShow_Rank_Msg msg = RankingDataCenter.heroRankingList;
        if (msg == null) return;

        rankGrid.ClearObjList();
        // Unlike RefreshGrid, this passes an empty list to the grid as well.
        rankGrid.SetInfoList<HeroRankInfo>(msg.rankInfoList, rankHeroPerfab, false, true);
        rankGrid.SetCallBackFunction(gameObject, "OnRankHerotemClick");
    }

    public void OnEquipmentRankListReceived(params object[] paras)
    {
        // Same guard as the hero board, here for the equipment board.
        if (showingRankType != ERankingType.EquipmentRanking) return;
        GC_EquipOrnamentsShow_Rank_Msg msg = RankingDataCenter.equipmentRankingList;
        if (msg == null) return;

        rankGrid.ClearObjList();
        // The equipment and ornament boards share this row type but use separate prefabs, and each
        // row's isOrnament flag picks its wording.
        rankGrid.SetInfoList<EquipOrnamentsRankInfo>(msg.rankInfoList, rankEquipmentPerfab, false, true);
        rankGrid.SetCallBackFunction(gameObject, "OnRankEquipmentItemClick");
    }

    public void OnOrnamentRankListReceived(params object[] paras)
    {
        if (showingRankType != ERankingType.OrnamentRanking) return;
        GC_EquipOrnamentsShow_Rank_Msg msg = RankingDataCenter.ornamentRankingList;
        if (msg == null) return;

        rankGrid.ClearObjList();
        rankGrid.SetInfoList<EquipOrnamentsRankInfo>(msg.rankInfoList, rankOrnamentPerfab, false, true);
        rankGrid.SetCallBackFunction(gameObject, "OnRankOrnamentItemClick");
    }

    public void OnClubRankDataReceived(params object[] paras)
    {
        if (showingRankType != ERankingType.ClubRanking) return;
        GC_Show_Club_Rank_Msg msg = RankingDataCenter.clubRankingData;
        if (msg == null) return;

        // Sorts the cached club list in place by rank, ascending, so ranks 3, 1, 2 display as 1,
        // 2, 3.
        msg.clubRankList.Sort(ClubRankSortFunc);
        RefreshClubGrid(msg.clubRankList);

        // A club id of 0 means the player is in no club, so no club name or rank is shown.
        if (RoleDataCenter.roleInfoData.roleInfoBean.clubId == 0)
        {
            selfValueLabel.text = StormLocalization.Get("RankingNoClub");
            selftValueTileLabel.text = StormLocalization.Get("RankingSelfClub");
            selftRankLabel.text = StormLocalization.Get("RankingNoRank");
        }
        else
        {
            // myClubName and myClubRank come from the same club message as the list.
            selfValueLabel.text = msg.myClubName;
            selftValueTileLabel.text = StormLocalization.Get("RankingSelfClub");

            if (msg.myClubRank > 0)
            {
                selftRankLabel.text = msg.myClubRank.ToString();
            }
            else
            {
                selftRankLabel.text = StormLocalization.Get("RankingNoRank");
            }
        }

        // The club board shows the title and club name with no star icon.
        selftValueTileLabel.gameObject.SetActive(true);
        selfValueLabel.gameObject.SetActive(true);
        starImage.SetActive(false);
        // The value label is moved to follow the title's width, as on the boards other than tower.
        Vector3 localPos = selftValueTileLabel.transform.localPosition;
        localPos.x += selftValueTileLabel.localSize.x;
        selfValueLabel.transform.localPosition = localPos;
    }

    public static int ClubRankSortFunc(ClubRankInfoBean clubRankA, ClubRankInfoBean clubRankB)
    {
        // Ascending by rank; equal ranks compare as 0, and List.Sort does not keep their order.
        return clubRankA.rank.CompareTo(clubRankB.rank);
    }

    public void OnTabSelected(ERankingType newRankType)
    {
        // Returning here keeps a repeat selection from redrawing or sending requests.
        if (showingRankType == newRankType)
        {
            return;
        }

        showingRankType = newRankType;

        // hasData means RankingDataCenter already holds this board; types not listed, including
        // None, fall to default and count as held.
        bool hasData = true;
        switch (showingRankType)
        {
            case ERankingType.PowerRanking:
                hasData = RankingDataCenter.powerRankingList != null;
                break;
            case ERankingType.FubenRanking:
                hasData = RankingDataCenter.fuBenRankingList != null;
                break;
            case ERankingType.HeroRanking:
                hasData = RankingDataCenter.heroRankingList != null;
                break;
            case ERankingType.EquipmentRanking:
                hasData = RankingDataCenter.equipmentRankingList != null;
                break;
            case ERankingType.OrnamentRanking:
                hasData = RankingDataCenter.ornamentRankingList != null;
                break;
            case ERankingType.ClubRanking:
                hasData = RankingDataCenter.clubRankingData != null;
                break;
            case ERankingType.TowerStarRanking:
                hasData = RankingDataCenter.towerRankingList != null;
                break;
            case ERankingType.PvpRanking:
                hasData = RankingDataCenter.pvpRankingList != null;
                break;
            case ERankingType.CompetitionRanking:
                hasData = RankingDataCenter.competitionRankingData != null;
                break;
            default:
                break;
        }

        if (hasData)
        {
            // Hero, equipment and ornament boards have their own list callbacks next to the shared
            // self callback.
            if (showingRankType == ERankingType.HeroRanking)
            {
                OnHeroRankListReceived();
                OnCommonSelfRankDataRecevied();
            }
            else if (showingRankType == ERankingType.EquipmentRanking)
            {
                OnEquipmentRankListReceived();
                OnCommonSelfRankDataRecevied();
            }
            else if (showingRankType == ERankingType.OrnamentRanking)
            {
                OnOrnamentRankListReceived();
                OnCommonSelfRankDataRecevied();
            }
            else if (showingRankType == ERankingType.ClubRanking)
            {
                // The club callback fills both the grid and the self line, because its message
                // carries the player's club rank, so it is the only call needed.
                OnClubRankDataReceived();
            }
            else
            {
                // The remaining boards, and None, go through the shared list and self callbacks;
                // for None, both match no case and change nothing.
                OnCommonRankListReceived();
                OnCommonSelfRankDataRecevied();
            }
        }
        else
        {
            if (showingRankType != ERankingType.ClubRanking)
            {
                // The board type goes to the server as the enum's int value, with one request for
                // the list and one for the player's own rank.
                RankCGMessage.CG_Show_Rank((int)showingRankType, true);
                RankCGMessage.CG_Self_Rank((int)showingRankType, true);
            }
            else
            {
                ClubCGMessage.CG_Show_Club_Rank(true);
            }
        }
    }


    void RefreshClubGrid(List<ClubRankInfoBean> list)
    {
        // The grid is cleared before the empty check, so an empty list leaves a blank board.
        rankGrid.ClearObjList();

        if (list == null || list.Count == 0)
            return;

        rankGrid.SetInfoList<ClubRankInfoBean>(list, rankClubPerfab);
        rankGrid.SetCallBackFunction(gameObject, "OnRankClubItemClick");
    }

    void RefreshGrid(List<RankData> list, GameObject perfab, string func)
    {
        rankGrid.ClearObjList();

        if (list == null || list.Count == 0)
            return;

        rankGrid.SetInfoList<RankData>(list, perfab);
        // func is the name of a handler on this panel's game object, such as OnRankPvpItemClick.
        rankGrid.SetCallBackFunction(gameObject, func);
    }

    /// <summary>
    /// Player board rows open RoleOwnHeroPanel with the row's role key, which makes that panel take
    /// its request path.
    /// </summary>
    public void OnRankPvpItemClick(UIRankItemDetail rankItemDetail)
    {
        UIPanelManagerMainCity.GetInstance().OpenPanel("RoleOwnHeroPanel", rankItemDetail.rankData.rankInfo.roleKey);
    }
    public void OnRankPowerItemClick(UIRankItemDetail rankItemDetail)
    {
        UIPanelManagerMainCity.GetInstance().OpenPanel("RoleOwnHeroPanel", rankItemDetail.rankData.rankInfo.roleKey);
    }
    public void OnRankFubenItemClick(UIRankItemDetail rankItemDetail)
    {
        UIPanelManagerMainCity.GetInstance().OpenPanel("RoleOwnHeroPanel", rankItemDetail.rankData.rankInfo.roleKey);
    }
    public void OnRankHerotemClick(UIRankHeroItemDetail rankItemDetail)
    {
        UIPanelManagerMainCity.GetInstance().OpenPanel("RoleOwnHeroPanel", rankItemDetail.heroRankInfo.roleKey);
    }

    public void OnRankClubItemClick(UIRankClubItemDetail rankCLubItemDetail)
    {
        // Club rows instead request that club's info by its id.
        ClubCGMessage.CG_Show_Club_Info(rankCLubItemDetail.clubRankInfo.id, true);
    }

    public void OnRankEquipmentItemClick(UIRankEquipmentItemDetail rankItemDetail)
    {
        UIPanelManagerMainCity.GetInstance().OpenPanel("RoleOwnHeroPanel", rankItemDetail.equipOrnamentRankInfo.roleKey);
    }

    public void OnRankOrnamentItemClick(UIRankEquipmentItemDetail rankItemDetail)
    {
        UIPanelManagerMainCity.GetInstance().OpenPanel("RoleOwnHeroPanel", rankItemDetail.equipOrnamentRankInfo.roleKey);
    }

    public void OnRankTowerItemClick(UIRankItemDetail rankItemDetail)
    {
        UIPanelManagerMainCity.GetInstance().OpenPanel("RoleOwnHeroPanel", rankItemDetail.rankData.rankInfo.roleKey);
    }
}
