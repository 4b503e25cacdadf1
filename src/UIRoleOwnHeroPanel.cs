/*
 * Shows another player's profile, hero lineup and beast in one of two ways, chosen by the argument
 * passed on open. A long role key sends a request, and SetData later fills the panel from the
 * formation ArenaDataCenter holds; a ContestRoleInfo fills it at once through SetContent. Only the
 * role-key path sets canViewHeroDetail to true and keeps the key, so only it lets a hero click ask
 * for details, and only SetData sets playerInfo, which the beast click needs.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIRoleOwnHeroPanel : UIPanelCtrlBase
{
    /// <summary>
    /// Set while the panel is open and cleared on close, so other code can reach the open panel.
    /// </summary>
    public static UIRoleOwnHeroPanel instance;
    public UISuperGrid heroListGrid;
    public GameObject heroItemPerfab;
    public UILabel nameLabel;
    public UILabel lvLabel;
    public UILabel powerLabel;
    public UILabel clubLabel;
    public UIVIPCtrl vipCtrl;
    public UIImageCtrl headImage;
    public BeastIconCtrl beastIcon;
    public GameObject beastLockMark;

    private long mroleKey;

    private ArenaInfo playerInfo;

    //是否能显示详细信息，从pvp和怪猎过来的不能显示
    private bool canViewHeroDetail;

    protected override void _OnOpen(params object[] obj)
    {
        instance = this;
        if (obj.Length <= 0)
        {
            Debug.LogError("there is no parameters");
            return;
        }
        // Until data arrives, the grid stays hidden and the beast slot shows as locked.
        beastLockMark.SetActive(true);
        heroListGrid.gameObject.SetActive(false);
        // The exact runtime type picks the path; any other type leaves the panel in this waiting
        // state.
        if (obj[0].GetType() == typeof(long))
        {
            long roleKey = (long)obj[0];
            ArenaCGMessage.CG_Show_RoleHero(roleKey, true);
            // Kept for the later hero-detail request in onItemClick.
            mroleKey = roleKey;
            canViewHeroDetail = true;
        }
        else if (obj[0].GetType() == typeof(ContestRoleInfo))
        {
            canViewHeroDetail = false;
            ContestRoleInfo contestRoleInfo = obj[0] as ContestRoleInfo;
            SetContent(contestRoleInfo.roleName, contestRoleInfo.image, contestRoleInfo.roleVip, contestRoleInfo.roleLevel, contestRoleInfo.clubName, contestRoleInfo.petid, contestRoleInfo.heroInfoList);
        }

    }
    protected override void _OnClose()
    {
        instance = null;
    }
    /// <summary>
    /// 从服务器收到消息，设置显示的内容
    /// </summary>
    public void SetData()
    {
        // A null formation returns early and leaves the grid hidden.
        playerInfo = ArenaDataCenter.GetOthersFormation();

        if (playerInfo == null)
            return;
        heroListGrid.gameObject.SetActive(true);
        heroListGrid.SetInfoList<ArenaHeroInfo>(playerInfo.arenaHeroList, heroItemPerfab);
        heroListGrid.SetCallBackFunction(base.gameObject, "onItemClick");

        nameLabel.text = SystemDataCenter.combineClubAndName(playerInfo.name, playerInfo.clubFlag);
        lvLabel.text = "LV." + playerInfo.lv;
        powerLabel.text = playerInfo.fightPower.ToString();
        if (string.IsNullOrEmpty(playerInfo.clubName))
            clubLabel.text = StormLocalization.Get("role_no_club");
        else
            clubLabel.text = playerInfo.clubName;
        vipCtrl.SetVIP(playerInfo.vipLevel);
        headImage.SetImage(playerInfo.image);
        // A petid of zero or less counts as no beast, so the slot is emptied and locked.
        if (playerInfo.godBeast.petid > 0)
        {
            beastLockMark.SetActive(false);
            beastIcon.SetIcon(playerInfo.godBeast.petid, 0);
        }
        else
        {
            beastIcon.SetEmpty();
            beastLockMark.SetActive(true);
        }
    }
    /// <summary>
    /// 用于从pvp和怪猎过来的信息显示
    /// </summary>
    public void SetContent(string nametext, int headIconID, int vipLv, int lv, string clubName, int beastID, List<ArenaHeroInfo> herolist)
    {
        nameLabel.text = nametext;
        vipCtrl.SetVIP(vipLv);
        lvLabel.text = "LV." + lv;
        // Power is the sum over the listed heroes, kept as a long; heroes of 1200, 800 and 500
        // show 2500.
        long playerPower = 0;
        for (int i = 0; i < herolist.Count; i++)
        {
            playerPower += herolist[i].fightPower;
        }
        powerLabel.text = playerPower.ToString();
        if (string.IsNullOrEmpty(clubName))
            clubLabel.text = StormLocalization.Get("role_no_club");
        else
            clubLabel.text = clubName;

        heroListGrid.gameObject.SetActive(true);
        heroListGrid.SetInfoList<ArenaHeroInfo>(herolist, heroItemPerfab);
        heroListGrid.SetCallBackFunction(base.gameObject, "onItemClick");
        headImage.SetImage(headIconID);
        if (beastID > 0)
        {
            beastLockMark.SetActive(false);
            beastIcon.SetIcon(beastID, 0);
        }
        else
        {
            beastIcon.SetEmpty();
            beastLockMark.SetActive(true);
        }

    }

    private void onItemClick(ArenaHeroItemCtrl data)
    {
        if (data == null)
            return;

        // Clicks made after the contest path are ignored.
        if (canViewHeroDetail)
        {
            ArenaCGMessage.CG_Select_RoleHero(mroleKey, data.mHeroKey, true);
        }
    }

    /// <summary>
    /// 点击異獸图标查看對方異獸信息
    /// </summary>
    public void OnBeastClick()
    {
        // playerInfo is only set by SetData, so after the contest path this returns here.
        if (playerInfo == null)
        {
            return;
        }

        if (!canViewHeroDetail)
        {
            return;
        }

        if (playerInfo.godBeast.petid > 0)
        {
            UIPanelManagerMainCity.GetInstance().OpenPanel("RoleGodBeastDetailPanel", playerInfo.godBeast);
        }
        else
        {
            UIPopTipsManager.PopText(StormLocalization.Get("Arena_BeastLocked"), true);
        }
    }
}
