/*
 * Fills one row of the arena opponent list from the ArenaInfo carried in the grid item's data and
 * handles that row's clicks. SetInfo must run before any click handler, because it stores the
 * record in playerInfo and the handlers read its role key, power, rank, image and beast from
 * there. Hero portraits are pooled: heroIconList[0] is the template that extra portraits are
 * cloned from, and entries beyond the current hero count are hidden rather than destroyed. The
 * local player's own row hides the challenge and view controls and shows a self marker instead.
 */
using System.Collections.Generic;
using UnityEngine;

public class ArenaPlayerListItem : UISuperGridItemCtrl
{
    public List<GameObject> rankIconLst;
    public UILabel labelRank;
    public UILabel labelLv;
    public UILabel labelPlayerName;
    public UILabel labelPower;
    public UIVIPCtrl vipCtrl;
    public GameObject challengeBtn;
    public GameObject viewBtn;
    public GameObject costEnergy;
    public GameObject selfMarkGo;
    public UIScrollView scrollView;
    public UIGrid listGrid;
    public List<HeroPortraitCtrl> heroIconList;
    public BeastIconCtrl beastIcon;
    public GameObject beastLockMark;
    public UILabel beastFuncionOpenLv;
    public ArenaInfo playerInfo;

    public override void SetInfo(UISuperGridItemInfo data)
    {
        this.playerInfo = (ArenaInfo) data.mDataBase;
        this.labelLv.text = "Lv." + this.playerInfo.lv;
        this.labelPlayerName.text = SystemDataCenter.combineClubAndName(this.playerInfo.name, this.playerInfo.clubFlag);
        this.labelPower.text = this.playerInfo.fightPower.ToString();
        this.vipCtrl.SetVIP(this.playerInfo.vipLevel);
        // A positive petid means the opponent has a beast; any other value shows an empty slot
        // with the lock mark, which matches the check in OnBeastIconClicked.
        if (this.playerInfo.godBeast.petid > 0)
        {
            this.beastIcon.SetIcon(this.playerInfo.godBeast.petid, 0L);
            this.beastLockMark.SetActive(false);
        }
        else
        {
            this.beastIcon.SetEmpty();
            this.beastLockMark.SetActive(true);
        }
        // Rows are reused for different players, so every rank icon is switched off before the
        // right one is switched on.
        foreach (GameObject obj2 in this.rankIconLst)
        {
            obj2.SetActive(false);
        }
        // Ranks 1 to 3 each have their own icon at index rank - 1 and no number text; every higher
        // rank shares the fourth icon with the number written beside it, e.g. rank 7 lights
        // rankIconLst[3] and labels "7".
        if (this.playerInfo.rank < 4)
        {
            this.rankIconLst[this.playerInfo.rank - 1].SetActive(true);
            this.labelRank.text = string.Empty;
        }
        else
        {
            this.rankIconLst[3].SetActive(true);
            this.labelRank.text = this.playerInfo.rank.ToString();
        }
        // Matching role keys mark this row as the local player's own entry.
        if (RoleDataCenter.roleInfoData.roleInfoBean.roleKey == this.playerInfo.roleKey)
        {
            this.viewBtn.SetActive(false);
            this.challengeBtn.SetActive(false);
            this.costEnergy.SetActive(false);
            this.selfMarkGo.SetActive(true);
            // On the own row, the beast label shows the opening level from function template 0x15
            // only while the player's level is still below it.
            NewFunctionTemplateVO templateVO = NewFunctionTemplateVODataCenter.GetTemplateVO(0x15, true);
            if (this.playerInfo.lv < templateVO.openLv)
            {
                this.beastFuncionOpenLv.text = string.Format(StormLocalization.Get("Arena_BeastOpenLv"), templateVO.openLv);
            }
            else
            {
                this.beastFuncionOpenLv.text = string.Empty;
            }
        }
        else
        {
            // Top-3 opponents ranked more than 8 places above the viewer get a view button instead
            // of challenge, e.g. my rank 12 against rank 2 gives 10 > 8, so only view shows; my
            // rank 9 against rank 1 gives 8, so challenge shows.
            if ((this.playerInfo.rank < 4) && ((ArenaDataCenter.GetMyRank() - this.playerInfo.rank) > 8))
            {
                this.challengeBtn.SetActive(false);
                this.viewBtn.SetActive(true);
            }
            else
            {
                this.challengeBtn.SetActive(true);
                this.viewBtn.SetActive(false);
            }
            this.costEnergy.SetActive(true);
            this.selfMarkGo.SetActive(false);
            this.beastFuncionOpenLv.text = string.Empty;
        }
        // Only the shortfall is cloned; when the pool already has enough portraits, count is zero
        // or negative and the loop does not run.
        int count = this.playerInfo.arenaHeroList.Count - this.heroIconList.Count;
        for (int i = 0; i < count; i++)
        {
            HeroPortraitCtrl item = Object.Instantiate<HeroPortraitCtrl>(this.heroIconList[0]);
            Transform transform = item.transform;
            transform.parent = this.listGrid.transform;
            transform.localScale = Vector3.one;
            // Clone names continue from the current pool size, e.g. with 3 portraits the new one
            // is named "Hero (4)".
            transform.name = string.Format("Hero ({0})", this.heroIconList.Count + 1);
            this.heroIconList.Add(item);
        }
        count = this.playerInfo.arenaHeroList.Count;
        for (int j = 0; j < count; j++)
        {
            ArenaHeroInfo info = this.playerInfo.arenaHeroList[j];
            HeroTemplateVO templateVO = HeroTemplateVODataCenter.GetTemplateVO(info.heroId, true);
            if (templateVO != null)
            {
                // The hero key is stored as a one-element array in userData; OnHeroPortraitCtrl
                // later reads element 0 back as a long.
                object[] objArray2 = new object[] { info.key };
                this.heroIconList[j].SetPortrait(templateVO, info.traitLv, 0L);
                this.heroIconList[j].userData = objArray2;
            }
            this.heroIconList[j].gameObject.SetActive(true);
        }
        // Hides pooled portraits left over from a previous opponent who had more heroes.
        while (count < this.heroIconList.Count)
        {
            this.heroIconList[count].gameObject.SetActive(false);
            count++;
        }
        // The grid is repositioned after portraits change visibility, then the scroll view is
        // reset so the row starts at the beginning.
        this.listGrid.Reposition();
        this.scrollView.ResetPosition();
    }

    public void OnBeastIconClicked()
    {
        // Does nothing until SetInfo has stored a record.
        if (this.playerInfo != null)
        {
            if (this.playerInfo.godBeast.petid > 0)
            {
                UIPanelManagerMainCity.GetInstance().OpenPanel("RoleGodBeastDetailPanel", new object[] { this.playerInfo.godBeast });
            }
            else
            {
                UIPopTipsManager.PopText(StormLocalization.Get("Arena_BeastLocked"), true, "ffffff");
            }
        }
    }

    public void OnChallengeBtnClicked()
    {
        // Besides sending the challenge, this stores the opponent's power, rank and image, and
        // sets the PVP type to Arena, in static data centers for later use.
        ArenaDataCenter.Challenge(this.playerInfo.roleKey);
        PvpDataCenter.enemyPower = this.playerInfo.fightPower;
        PvpDataCenter.enemyRank = this.playerInfo.rank;
        PvpDataCenter.pvpType = EmPVPType.Arena;
        ArenaDataCenter.pvpEnemyImage = this.playerInfo.image;
    }

    public void OnHeroPortraitCtrl(HeroPortraitCtrl ctrl)
    {
        // Only portraits filled by SetInfo carry userData; their hero key is sent together with
        // this row's role key.
        if (ctrl.userData != null)
        {
            ArenaCGMessage.CG_Select_RoleHero(this.playerInfo.roleKey, (long) ctrl.userData[0], true);
        }
    }

    public void OnViewBtnClicked()
    {
        UIPanelManagerMainCity.GetInstance().OpenPanel("RoleOwnHeroPanel", new object[] { this.playerInfo.roleKey });
    }
}
