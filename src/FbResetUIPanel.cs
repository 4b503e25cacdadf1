/*
 * Confirmation panel for spending diamonds on a wave reset, or on extra elite or nightmare
 * attempts. _OnOpen fixes the wave, its level and the mode, then registers OnWaveInfoUpdated for
 * two data types. Each callback rebuilds the title, the VIP tip, the remaining-count label and the
 * cost from static templates and current role data, and _OnClose unregisters both. OnOkBtnClicked
 * checks the remaining count and the diamonds against the values the callback last computed, sends
 * the matching request and closes the panel.
 */
using UnityEngine;

public class FbResetUIPanel : UIPanelCtrlBase
{
    /// <summary>
    /// Mode and cost-table codes. _OnOpen compares the mode only against NormalReset, and the reset
    /// and buy codes select rows through GetBattleResetTemplate.
    /// </summary>
    public const int NormalReset = 1;
    public const int EliteBuy = 2;
    public const int DailyBuy = 3;//每日副本
    public const int EliteReset = 4;
    public const int NightmareBuy = 5;
    public const int NightmareReset = 6;

    public UILabel labelTitle;
    public UILabel labelBuyTip;
    public UILabel lableCost;
    public UIVIPCtrl vipCtrl;
    public VipPrivilegeTipCtrl vipPrivilegeCtrl;
    public UILabel labelRemainResetTimes;

    public GameObject normalOkBtn;
    public GameObject rechargeBtn;

    public GameObject canBuyGroup;
    public GameObject cannotBuyGroup;
    public UILabel cannotBuyTip;

    private WaveInfo waveData;

    private int curlevelID; //需要保存下来，用于关闭之后的响应，因为关闭重置面板之后，可能查看到大关已经打通了
    private int curwaveID;

    /// <summary>
    /// True when the mode argument equals NormalReset; any other mode value means buying attempts.
    /// </summary>
    private bool isReset;

    private int remainTimes;
    private int cost;

    private bool isElite;
    private bool isNightmare;

    /// <summary>
    /// With three arguments they are level id, wave id and mode. Otherwise they are a selector and
    /// the mode: selector EliteBuy takes roleWarBean.maxWaveEssence and any other value takes
    /// maxHardWave. The level id is then the wave id divided by 100, so wave 1203 gives level 12.
    /// </summary>
    protected override void _OnOpen(params object[] obj)
    {
        if (obj.Length == 3)
        {
            this.curlevelID = (int)obj[0];
            this.curwaveID = (int)obj[1];
            this.isReset = ((int)obj[2]) == FbResetUIPanel.NormalReset;
        }
        else
        {
            this.curwaveID = (int)obj[0] == FbResetUIPanel.EliteBuy ? RoleDataCenter.roleInfoData.roleWarBean.maxWaveEssence : RoleDataCenter.roleInfoData.roleWarBean.maxHardWave;
            this.curlevelID = this.curwaveID / 100;
            this.isReset = ((int)obj[1]) == FbResetUIPanel.NormalReset;
        }
        // Until OnWaveInfoUpdated runs, remainTimes 0 makes OnOkBtnClicked refuse. Cost 9999 is
        // kept whenever no cost template is found.
        this.cost = 9999;
        this.remainTimes = 0;
        // Both data types report to the same callback, which recomputes everything from scratch,
        // so their order and count of arrivals do not matter.
        DynamicDataCenter.RequestData(EmDataType.BATTLE_FIELD_LEVEL_INFO, OnWaveInfoUpdated, true);
        DynamicDataCenter.RequestData(EmDataType.BATTLE_FIELD_SPECIAL_WAVE_INFO, OnWaveInfoUpdated, true);
    }

    protected override void _OnClose()
    {
        DynamicDataCenter.RemoveCallBack(EmDataType.BATTLE_FIELD_LEVEL_INFO, OnWaveInfoUpdated);
        DynamicDataCenter.RemoveCallBack(EmDataType.BATTLE_FIELD_SPECIAL_WAVE_INFO, OnWaveInfoUpdated);
    }

    //更新所有副本的数据，这样当前副本的信息，挑战次数也就可以一直保持跟新，关闭界面就可以减少更新
    private void OnWaveInfoUpdated(params object[] objs)
    {
        string title = string.Empty;
        string buyTip = string.Empty;
        string surplus = string.Empty;

        // The kind comes from the wave's static template: isXtreme 3 is treated as elite and 4 as
        // nightmare. Without a template, the title and tip stay empty and the wave is handled as
        // normal.
        BattleNormalSetVO currentInstance = StaticDataCenter.GetBattleNormalTemplate(this.curwaveID);
        this.isElite = false;
        this.isNightmare = false;
        if (currentInstance != null)
        {
            this.isElite = currentInstance.isXtreme == 3;
            this.isNightmare = currentInstance.isXtreme == 4;
            if (this.isReset)
            {
                title = StormLocalization.Get("FB_InstanceResetting");
                buyTip = StormLocalization.Get("FB_ResetInstanceTip");
                surplus = StormLocalization.Get("FB_RemainResetTimes");
                this.vipPrivilegeCtrl.vipPrivilege = this.isElite ? EmVipPriVilege.EliteInstanceResetTimes : (this.isNightmare ? EmVipPriVilege.NightmareInstanceResetTimes : EmVipPriVilege.NormalInsanceResetTimes);
                this.vipPrivilegeCtrl.tipTextTemplateID = "FB_HigherVIPMoreResetTimes";
            }
            else
            {
                title = StormLocalization.Get("FB_InstanceBuyTitle");
                buyTip = StormLocalization.Get("FB_BuyEliteTip");
                surplus = StormLocalization.Get("FB_RemainBuyTimes");
                // The buy branch sets the elite buy privilege for both elite and nightmare waves.
                this.vipPrivilegeCtrl.vipPrivilege = EmVipPriVilege.EliteInstanceBuyTimes;
                this.vipPrivilegeCtrl.tipTextTemplateID = "id_item_vip_explain";
            }
        }

        this.labelTitle.text = title;
        this.labelBuyTip.text = buyTip;

        int vipLv = RoleDataCenter.roleInfoData.roleInfoBean.vipLv;
        this.vipCtrl.SetVIP(vipLv);
        this.vipPrivilegeCtrl.SetCtrl();

        if (this.isElite)
        {
            // Elite and nightmare waves are looked up by wave id alone; normal waves are looked up
            // by level and wave id.
            this.waveData = BattleFieldDataCenter.GetSpecialBattleWaveInfoByID(this.curwaveID);
        }
        else if (this.isNightmare)
        {
            this.waveData = BattleFieldDataCenter.GetNightmareBattleWaveInfoByID(this.curwaveID);
        }
        else
        {
            this.waveData = BattleFieldDataCenter.GetWaveStateInfo(curlevelID, this.curwaveID);
        }

        // Limits come from the VIP privilege template at vipLv + 1. If that template is missing,
        // nothing below runs, and the labels and buttons keep their previous state.
        VipPrivilegeTemplateVO privileageTemplete = VipPrivilegeTemplateVODataCenter.GetTemplateVO(vipLv + 1, true);

        int total = 0;

        if (privileageTemplete != null)
        {
            // Remaining equals limit minus uses so far. For example, replicaReset 3 with
            // resetTimes 1 gives remainTimes 2 and the label 2/3 in green. In buy mode for a wave
            // that is neither elite nor nightmare, remainTimes keeps its earlier value and total
            // stays 0.
            if (this.isReset)
            {
                if (this.isElite)
                {
                    this.remainTimes = privileageTemplete.replicaReset3 - this.waveData.resetTimes;
                    total = privileageTemplete.replicaReset3;
                }
                else if (this.isNightmare)
                {
                    this.remainTimes = privileageTemplete.hardReset2 - this.waveData.resetTimes;
                    total = privileageTemplete.hardReset2;
                }
                else
                {
                    this.remainTimes = privileageTemplete.replicaReset - this.waveData.resetTimes;
                    total = privileageTemplete.replicaReset;
                }
            }
            else if (this.isElite)
            {
                this.remainTimes = privileageTemplete.replicaReset2 - RoleDataCenter.roleInfoData.roleWarBean.eleteWaveBuyTimes;
                total = privileageTemplete.replicaReset2;
            }
            else if (this.isNightmare)
            {
                this.remainTimes = privileageTemplete.hardReset1 - RoleDataCenter.roleInfoData.roleWarBean.hardWaveBuyTimes;
                total = privileageTemplete.hardReset1;
            }

            // NGUI color tags: green when attempts remain, red at zero or below; [-] closes the
            // color.
            string color = this.remainTimes > 0 ? "[5eff19]" : "[ff1f00]";

            this.labelRemainResetTimes.text = string.Format(surplus, color + this.remainTimes + "/" + total + "[-]");

            this.normalOkBtn.SetActive(this.remainTimes > 0);
            this.rechargeBtn.SetActive(this.remainTimes <= 0);

            this.canBuyGroup.SetActive(this.remainTimes > 0);
            this.cannotBuyGroup.SetActive(this.remainTimes <= 0);
            if (this.remainTimes > 0)
            {
                this.cost = 9999;
                BattleResetTemplateVO resetCostTemplate = null;
                // The cost row is the next use, so a wave with resetTimes 2 reads row 3 for its
                // third reset. A normal wave in buy mode finds no template and keeps cost 9999.
                if (this.isReset)
                {
                    if(this.isElite)
                    {
                        resetCostTemplate = StaticDataCenter.GetBattleResetTemplate(EliteReset, waveData.resetTimes + 1);
                    }
                    else if (this.isNightmare)
                    {
                        resetCostTemplate = StaticDataCenter.GetBattleResetTemplate(NightmareReset, waveData.resetTimes + 1);
                    }
                    else
                    {
                        resetCostTemplate = StaticDataCenter.GetBattleResetTemplate(NormalReset, waveData.resetTimes + 1);
                    }
                }
                else if(this.isNightmare)
                {
                    resetCostTemplate = StaticDataCenter.GetBattleResetTemplate(NightmareBuy, RoleDataCenter.roleInfoData.roleWarBean.hardWaveBuyTimes + 1);
                }
                else if (this.isElite)
                {
                    resetCostTemplate = StaticDataCenter.GetBattleResetTemplate(EliteBuy, RoleDataCenter.roleInfoData.roleWarBean.eleteWaveBuyTimes + 1);
                }

                if (resetCostTemplate != null)
                {
                    this.cost = resetCostTemplate.useUp;
                }

                this.lableCost.text = this.cost.ToString();
            }
            else
            {
                if (this.isReset)
                {
                    this.cannotBuyTip.text = StormLocalization.Get("FB_ResetTimesIsZero");
                }
                else
                {
                    this.cannotBuyTip.text = StormLocalization.Get("FB_BuyTimesIsZero");
                }
            }
        }
    }

    public void OnCancelBtnClicked()
    {
        CloseClick();
    }

    /// <summary>
    /// Uses the remainTimes and cost from the last OnWaveInfoUpdated. The panel closes whether or
    /// not a request was sent.
    /// </summary>
    public void OnOkBtnClicked()
    {
        if (this.remainTimes <= 0)
        {
            UIPopTipsManager.PopText(StormLocalization.Get("FB_0ResetTimes"), true, "ffffff");
        }
        else
        {
            if (this.cost > RoleDataCenter.roleInfoData.roleResBean.diamond)
            {
                UIPopTipsManager.PopText(StormLocalization.Get("Id_General_InsufficientDiamond"), true, "ffffff");
            }
            else
            {
                if (this.isReset)
                {
                    // A reset is sent with the wave id; the two buy requests carry no wave, only
                    // their kind.
                    WarCGMessage.CG_Reset_WaveInfo(this.curwaveID, true);
                }
                else if (this.isElite)
                {
                    WarCGMessage.CG_Buy_EliteWaveTimes(true);
                }
                else if (this.isNightmare)
                {
                    WarCGMessage.CG_Buy_HardWaveTimes(true);
                }
            }
        }
        CloseClick();
    }

    public void OnRechareBtnClicked()
    {
        CloseClick();

        UIPanelManagerMainCity.GetInstance().OpenPanel(UIPanelDefine.UIRechargePanel);
    }

    public void OnHigherVIPMoreTimesClicked()
    {
        CloseClick();
        UIPanelManagerMainCity.GetInstance().OpenPanel("VipPanel");
    }
}
