/*
 * Fills one row of the ornament-chip grab list from an OrnamentRoleInfoItemData and handles that
 * row's buttons. SetInfo, which the grid calls with the item info, caches the row in playerData,
 * which every click handler then reads. It then draws the name, level, battle value, a grab-chance
 * label, the beast icon and a hero lineup built from a pooled list of portrait controls. The two
 * grab buttons first warn when grabbing a type 1 row would end the role's no-war time. QiangDuo or
 * QiangWuCi then checks the pick panel, energy and privilege and sends CG_Grab_OrnamentsChip with
 * type_1 or type_2.
 */
using System.Collections.Generic;
using UnityEngine;


/// <summary>
/// 玩家item子窗体(显示玩家可见信息)
/// </summary>
public class UIOrnamentPlayerItemCtrl : UISuperGridItemCtrl
{
    /// <summary>
    /// 玩家名称
    /// </summary>
    public UILabel lblName;

    /// <summary>
    /// 玩家等级
    /// </summary>
    public UILabel lblLevel;

    /// <summary>
    /// Battle value of the listed role, printed as a plain number.
    /// </summary>
    public UILabel lblFightValue;
    /// <summary>
    /// Chance label that SetInfo sets from the chip template's player or robot value.
    /// </summary>
    public UILabel lblProbely;

    /// <summary>
    /// Button for the single grab; QiangDuo and the warning branch of OnBtnQiangDuoClicked set it
    /// enabled again.
    /// </summary>
    public UIButton btnQiangDuo;

    /// <summary>
    /// Button for the type_2 grab; SetInfo shows it only for rows whose data.type is 2 when the
    /// privilege check passes, and always hides it while FunctionOpenMgr.hideInReview is set.
    /// </summary>
    public UIButton btnQiangWuCi;

    public UIScrollView scrollView;

    public UIGrid listGrid;

    /// <summary>
    /// Pool of portrait controls under listGrid. Element 0 is cloned when a lineup has more heroes
    /// than the pool, so the list must hold at least one entry before SetInfo runs. The pool only
    /// grows, and surplus entries are hidden.
    /// </summary>
    public List<HeroPortraitCtrl> heroIconList;

    public BeastIconCtrl beastIcon;

    public GameObject beastLockMark;

    /// <summary>
    /// Row data cached by SetInfo; the click handlers return early while it or its data is null.
    /// </summary>
    public OrnamentRoleInfoItemData playerData;    


    /// <summary>
    /// 接受数据
    /// </summary>
    /// <param name="data"></param>
    public override void SetInfo(UISuperGridItemInfo data)
    {
        // The cast assumes the grid feeds this row an OrnamentRoleInfoItemData; any other type
        // throws InvalidCastException here.
        playerData = (OrnamentRoleInfoItemData)data.mDataBase;

        //名称
        lblName.text = SystemDataCenter.combineClubAndName(playerData.data.nickname, playerData.data.clubFlag);

        //等级
        lblLevel.text = "Lv." + playerData.data.lv;
        lblFightValue.text = playerData.data.battlevalue.ToString();
        // Type 1 rows read the chip template's player value and all others its robot value. Both
        // use the same bands: up to 3000 is low, up to 5000 general, above that high. So 4000
        // shows the general label and 5001 the high one.
        if (playerData.data.type == 1)//抢夺玩家
        {
            if (playerData.ornamentChipsTemVO.player <= 3000)
            {
                lblProbely.text = StormLocalization.Get("Low_probability");
            }
            else if (playerData.ornamentChipsTemVO.player <= 5000)
            {
                lblProbely.text = StormLocalization.Get("General_probability");
            }
            else
            {
                lblProbely.text = StormLocalization.Get("High_probability");
            }
        }
        else //机器人
        {
            if (playerData.ornamentChipsTemVO.robot <= 3000)
            {
                lblProbely.text = StormLocalization.Get("Low_probability");
            }
            else if (playerData.ornamentChipsTemVO.robot <= 5000)
            {
                lblProbely.text = StormLocalization.Get("General_probability");
            }
            else
            {
                lblProbely.text = StormLocalization.Get("High_probability");
            }
        }

        //神兽
        if (playerData.data.pet.petid > 0)
        {
            // A positive pet id means a beast is set, so its icon shows and the lock mark hides;
            // otherwise the icon is cleared and the lock mark shown.
            beastIcon.SetIcon(playerData.data.pet.petid, 0);
            beastLockMark.SetActive(false);
        }
        else
        {
            beastIcon.SetEmpty();
            beastLockMark.SetActive(true);
        }
        
        if (FunctionOpenMgr.hideInReview)
        {
            btnQiangWuCi.gameObject.SetActive(false);
        }
        else
        {
            //专属特权开关，前端控制
            bool privi = false;
            // The template looked up is the one for vipLv + 1, not the role's current level. When
            // none exists, privi stays false and the button stays hidden even if PentaGrab is
            // opened.
            VipPrivilegeTemplateVO gatherPrivufo = VipPrivilegeTemplateVODataCenter.GetTemplateVO(RoleDataCenter.roleInfoData.roleInfoBean.vipLv + 1);
            if (gatherPrivufo != null)
            {
                privi = gatherPrivufo.loots5 == 1 || RoleDataCenter.IsFunctionOpened(CommonEnumType.FunctionEmType.PentaGrab);
            }

            //戾气战按钮
            btnQiangWuCi.gameObject.SetActive(playerData.data.type == 2 && privi);
            btnQiangWuCi.isEnabled = true;
        }

        //阵容
        int count = playerData.data.heroList.Count - heroIconList.Count;
        // count is the shortfall of portraits: for 5 heroes and 3 pooled icons it is 2, and the
        // clones are named Hero (4) and Hero (5). A zero or negative shortfall skips the loop.
        for (int i = 0; i < count; i++)
        {
            HeroPortraitCtrl item = Object.Instantiate(heroIconList[0]) as HeroPortraitCtrl;
            Transform trans = item.transform;
            // Parenting to listGrid.transform lets listGrid.Reposition lay the clone out with the
            // others; scale is reset to one after reparenting.
            trans.parent = listGrid.transform;
            trans.localScale = Vector3.one;
            trans.name = string.Format("Hero ({0})", heroIconList.Count + 1);
            heroIconList.Add(item);
        }
        // The second pass fills the first heroList.Count icons in lineup order.
        count = playerData.data.heroList.Count;
        for (int i = 0; i < count; i++)
        {
            ArenaHeroInfo info = playerData.data.heroList[i];
            HeroTemplateVO vo = HeroTemplateVODataCenter.GetTemplateVO(info.heroId);
            // When a hero id has no template, the icon is still activated but keeps whatever
            // portrait and userData it had before.
            if (vo != null)
            {
                heroIconList[i].SetPortrait(vo, info.traitLv, 0);
                // The hero key is stored as userData[0] so OnHeroPortraitCtrl can send it back
                // together with the role key.
                heroIconList[i].userData = new object[] { info.key };
            }
            heroIconList[i].gameObject.SetActive(true);
        }
        // count continues from the hero total, hiding every pooled icon past the current lineup.
        for (; count < heroIconList.Count; count++)
        {
            heroIconList[count].gameObject.SetActive(false);
        }

        // The grid is laid out before the scroll view is reset, so the reset works on the final
        // item positions.
        listGrid.Reposition();
        scrollView.ResetPosition();
    }

    /// <summary>
    /// Sends a hero-select request for the row's role and the clicked portrait's hero key; icons
    /// without userData are ignored.
    /// </summary>
    public void OnHeroPortraitCtrl(HeroPortraitCtrl ctrl)
    {
        if (ctrl.userData == null)
        {
            return;
        }
        ArenaCGMessage.CG_Select_RoleHero(playerData.data.rolekey, (long)ctrl.userData[0], true);
    }


    #region 响应控件
    /// <summary>
    /// 响应抢夺按钮
    /// </summary>
    public void OnBtnQiangDuoClicked()
    {
        if (playerData == null || playerData.data == null)
        {
            return;
        }
        // The warning is shown only when grabbing a type 1 row while the role's nowarTime is
        // positive. The notice gets this GameObject and the strings QiangDuo and QuitQiangDuo,
        // which match the names of this component's methods. The button is set enabled again in
        // this branch.
        if (playerData.data.type == 1 && RoleDataCenter.roleInfoData.roleInfoBean.nowarTime > 0) //抢夺玩家，有免战时间，提醒
        {
            MUtils.ShowNotice(StormLocalization.Get("Ornament_Will_LoseAvoidFight"), gameObject, "QiangDuo", "QuitQiangDuo");
            btnQiangDuo.isEnabled = true;
        }
        else
        {
            QiangDuo();
        }
    }

    /// <summary>
    /// 响应戾气战按钮
    /// </summary>
    public void OnBtnQiangWuCiClicked()
    {
        if (playerData == null || playerData.data == null)
        {
            return;
        }
        //是否开放专属特权
        bool privi = false;
        // Unlike SetInfo, this check uses the role's current VIP template from RoleDataCenter.
        // When loots5 is not 1, an opened PentaGrab function also passes.
        VipPrivilegeTemplateVO gatherPrivufo = RoleDataCenter.GetVipPrivilegeTemplateVo();
        privi = gatherPrivufo.loots5 == 1;
        //是否开放专属功能
        if (!privi)
        {
            privi = RoleDataCenter.IsFunctionOpened(CommonEnumType.FunctionEmType.PentaGrab);
        }

        if (!privi)
        {
            // When neither route is open, the tip shows the unlock levels and nothing is sent.
            UIPopTipsManager.PopText(GetPentaGrabEnabelTipText(), true);
            return;
        }

        if (playerData.data.type == 1 && RoleDataCenter.roleInfoData.roleInfoBean.nowarTime > 0) //抢夺玩家，有免战时间，提醒
        {

            // The same no-war warning as the single grab, but with QiangWuCi as the method string.
            MUtils.ShowNotice(StormLocalization.Get("Ornament_Will_LoseAvoidFight"), gameObject, "QiangWuCi", "QuitQiangDuo");
            btnQiangWuCi.isEnabled = true;
        }
        else
        {
            QiangWuCi();
        }
    }

    /// <summary>
    /// 获得戾气战功能开启提示文字
    /// </summary>
    /// <returns></returns>
    private string GetPentaGrabEnabelTipText()
    {
        //专属特权开启id
        int privilegeLv = 0;
        // Takes the vipLv of the first template in array order whose loots5 is 1; if none has it,
        // 0 is shown.
        foreach (VipPrivilegeTemplateVO vo in VipPrivilegeTemplateVODataCenter.instance.array)
        {
            if (vo.loots5 == 1)
            {
                privilegeLv = vo.vipLv;
                break;
            }
        }

        NewFunctionTemplateVO functionOpenVO = NewFunctionTemplateVODataCenter.GetTemplateVO((int)CommonEnumType.FunctionEmType.PentaGrab);

        // The localized format gets the VIP level as {0} and the PentaGrab function's openLv as
        // {1}.
        return string.Format(StormLocalization.Get("Ornament_PentaGrabEnableTip"), privilegeLv, functionOpenVO.openLv);
    }
    
    /// <summary>
    /// 抢夺首饰碎片
    /// </summary>
    private void QiangDuo()
    {
        // The ornament id comes from the chip template currently selected in the open
        // OrnamentPickPanel; without that panel the button is only re-enabled.
        UIOrnamentPickPanel panel = UIPanelManagerMainCity.GetInstance().GetPanelCtrl<UIOrnamentPickPanel>("OrnamentPickPanel");
        if (panel != null)
        {
            int ornamentsID = panel.pickChoosePlayerPanel.curOrnamentChipsTemVO.ornamentsID;

            constantTemplateVO vo = StaticDataCenter.GetConstVO();
            // Energy equal to energyConsumption is enough. The request is sent, then the enemy
            // battle value and the Grab type are stored in PvpDataCenter and isGoingToPvp is set.
            if (RoleDataCenter.strengthEnergyInfo.energy >= vo.energyConsumption)
            {
                OrnamentCGMessage.CG_Grab_OrnamentsChip(playerData.data.rolekey, ornamentsID, CommonEnumType.Grab_OrnamentsChip.type_1, true);
                PvpDataCenter.enemyPower = playerData.data.battlevalue;
                PvpDataCenter.pvpType = EmPVPType.Grab;
                UIOrnamentPickChoosePlayerPanel.isGoingToPvp = true;
            }
            else
            {
                // When energy is short, the energy purchase panel opens with Type6 and the button
                // is re-enabled.
                UIPanelManagerMainCity.GetInstance().OpenPanel("StrengthEnergyBuyPanel", EmBuyEnergyType.Type6);
                btnQiangDuo.isEnabled = true;
            }
            
        }
        else
        {
            btnQiangDuo.isEnabled = true;
        }

    }

    /// <summary>
    /// 抢夺首饰碎片
    /// </summary>
    private void QiangWuCi()
    {
        UIOrnamentPickPanel panel = UIPanelManagerMainCity.GetInstance().GetPanelCtrl<UIOrnamentPickPanel>("OrnamentPickPanel");
        if (panel != null)
        {
            constantTemplateVO vo = StaticDataCenter.GetConstVO();
            // Energy is checked before the privilege, and either failure returns without sending
            // anything.
            if (RoleDataCenter.strengthEnergyInfo.energy < vo.energyConsumption)
            {
                UIPanelManagerMainCity.GetInstance().OpenPanel("StrengthEnergyBuyPanel", EmBuyEnergyType.Type6);
                return;
            }

            //专属特权开关，前端控制
            bool privi = false;
            // Repeats SetInfo's vipLv + 1 privilege test, so a null template blocks the send.
            VipPrivilegeTemplateVO gatherPrivufo = VipPrivilegeTemplateVODataCenter.GetTemplateVO(RoleDataCenter.roleInfoData.roleInfoBean.vipLv + 1);
            if (gatherPrivufo != null)
            {
                privi = gatherPrivufo.loots5 == 1 || RoleDataCenter.IsFunctionOpened(CommonEnumType.FunctionEmType.PentaGrab);
            }
            if (!privi)
            {
                return;
            }

            int ornamentsID = panel.pickChoosePlayerPanel.curOrnamentChipsTemVO.ornamentsID;

            // Sends type_2 and, unlike QiangDuo, leaves PvpDataCenter and isGoingToPvp unchanged.
            OrnamentCGMessage.CG_Grab_OrnamentsChip(playerData.data.rolekey, ornamentsID, CommonEnumType.Grab_OrnamentsChip.type_2, true);
        }
    }

    /// <summary>
    /// 战斗取消
    /// </summary>
    private void QuitQiangDuo()
    {

    }

    /// <summary>
    /// 点击神兽图片
    /// </summary>
    public void OnBeastIconClicked()
    {
        if (playerData == null || playerData.data == null)
        {
            return;
        }
        // Opens the beast detail panel with the row's pet object, or shows the locked tip when no
        // pet id is set.
        if (playerData.data.pet.petid > 0)
        {
            UIPanelManagerMainCity.GetInstance().OpenPanel("RoleGodBeastDetailPanel",
                playerData.data.pet);
        }
        else //神兽空着
        {
            UIPopTipsManager.PopText(StormLocalization.Get("Arena_BeastLocked"), true);
        }
    }
    #endregion
}
