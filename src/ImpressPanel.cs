/*
 * Controls the impress screen and hosts the ballot sub-panel. The static Receive handlers take
 * server messages and update the singleton only while its UI is active; the ballot handlers also
 * need the ballot panel active in the hierarchy. Opening registers UpdateRoleVip for player info,
 * shows the impress view and requests worship info. The reply reaches ShowLeftImpressTimes, which
 * works out the tries left and the expected gold from templates. Impress clicks check diamonds and
 * tries before sending CG_Worship. CloseBallotPanel swaps back from the draw view and requests
 * worship info again.
 */
using UnityEngine;
using FengBao_StaticData;

public class ImpressPanel : UIPanelCtrlBase
{
    public Transform tipsEndPoint;
    public GameObject prefabSuccessTips;

    #region impress panel
    public GameObject btnImpressNormal;
    public GameObject objImpressFree;
    public GameObject objImpressNotFree;
    public GameObject btnRecharge;
    public GameObject objReachTopTimesNotice;

    public UILabel lblImpressCostDiamond;
    public UILabel lblLeftImpressTimes;
    public UILabel lblTodayCanChouQianTimes;

    public GameObject objImpressPanel;
    public GameObject objDrawPanel;
    public GameObject objDrawBtn;
    public UILabel lblImpressGetGold;

    public GameObject canGetGoldGroup;

    public VipPrivilegeTipCtrl vipPrivilegeCtrl;
    private ImpressTemplateVO impressDataTempVO;
    private int todayLeftImpressTimes;
    private int todayCanChouQianTimes;
    private VipPrivilegeTemplateVO curVipTempVO;

    #endregion

    #region impress draw panel
    public ImpressBallotPanel panelImpressBallot;
    #endregion

    /// <summary>
    /// Set in Start and cleared in ClearLogicRef. Until Start runs it is null, and the static
    /// handlers then drop messages.
    /// </summary>
    public static ImpressPanel instance;

    #region receive info from server
    public static void ReceiveImpressInfoFromServer(GC_Show_Worship_Msg msg)
    {
        // Messages that arrive while the panel is closed or inactive are ignored.
        if(instance != null && instance.isUIActive && msg != null)
        {
            instance.ShowLeftImpressTimes(msg.useWorship);
            instance.ShowLeftCanChouQianTimes(msg.canBallot);
        }
    }

    public static void ReceiveImpressResultFromServer(GC_Worship_Msg msg)
    {
        if (instance != null && instance.isUIActive)
        {
            // The success tip combines the gold from the message with a fixed count of one extra
            // ballot try.
            UIPanelManagerGlobal.GetInstance().yinLiangEffect.Play();
            instance.ShowLeftImpressTimes(msg.useWorship);
            instance.ShowLeftCanChouQianTimes(msg.canBallot);
            GameObject prefab = GameObject.Instantiate(instance.prefabSuccessTips) as GameObject;
            // Reparenting through transform.parent keeps world scale, so the local scale is reset
            // to 1 afterwards.
            prefab.transform.parent = instance.transform;
            prefab.transform.localScale = new Vector3(1, 1, 1);
            var ctrl = prefab.GetComponent<UIEquipEnhanceSuccessTips>();
            ctrl.ShowTips(string.Format(StormLocalization.Get("Impress_CongratulationGet{0}Gold"),msg.goldCount) 
                + "\n"+ string.Format(StormLocalization.Get("Impress_CongratulationGet{0}CQTimes"),1) , instance.tipsEndPoint);
        }
    }

    public static void ReceiveShowBallotFromServer(GC_Show_Ballot_Msg msg)
    {
        if(instance != null && instance.isUIActive && instance.panelImpressBallot.gameObject.activeInHierarchy)
        {
            instance.panelImpressBallot.ShowLeftCanChouQianTimes(msg.canBallot);
            instance.panelImpressBallot.SetBallotRecords(msg.BallotsList, false);
        }
    }

    public static void ReceiveBallotResultFromServer(GC_Ballot_Msg msg)
    {
        if (instance != null && instance.isUIActive && instance.panelImpressBallot.gameObject.activeInHierarchy)
        {
            // Order: counter, shake animation, records, hide the rank panel, then the result.
            // ShowResult waits for the shake clip, so the result appears after the animation.
            instance.panelImpressBallot.ShowLeftCanChouQianTimes(msg.canBallot);
            instance.panelImpressBallot.PlayQianTongYaoDongAni();
            instance.panelImpressBallot.SetBallotRecords(msg.BallotsList,true);
            instance.panelImpressBallot.HideRankPanel();

            instance.panelImpressBallot.ballotResultPanel.ShowResult(msg.BallotsList, msg.curTimes);
        }
    }

    public static void ReceiveShowRanksFromServer(GC_Show_Ranks_Msg msg)
    {
        if (instance != null && instance.isUIActive && instance.panelImpressBallot.gameObject.activeInHierarchy)
        {
            // Rank lists are only applied while the ballot panel is active in the hierarchy.
            instance.panelImpressBallot.ObjCQList.ShowBallotRanks(msg.BallotsList, msg.isBest);
        }
    }
    #endregion

    void Start()
    {
        instance = this;
    }

    protected override void _OnOpen(params object[] obj)
    {
        RequestDataFromDataCenter(true);

        //init ui
        objImpressPanel.SetActive(true);
        // The screen always opens on the impress view with the draw view hidden.
        objDrawPanel.SetActive(false);
        ImpressCGMessage.CG_Show_Worship(true);
    }

    protected override void _OnClose()
    {
        RequestDataFromDataCenter(false);
    }

    void RequestDataFromDataCenter(bool active)
    {
        if (active)
        {
            DynamicDataCenter.RequestData(EmDataType.PLAYERINFO, UpdateRoleVip, true);
        }
        else
        {
            // Also removes the ballot panel's UpdateBtnChouQianTimes callback, so neither callback
            // runs after the panel closes.
            DynamicDataCenter.RemoveCallBack(EmDataType.PLAYERINFO, UpdateRoleVip);
            DynamicDataCenter.RemoveCallBack(EmDataType.PLAYERINFO, panelImpressBallot.UpdateBtnChouQianTimes);
        }
    }

    private void UpdateRoleVip(params object[] objs)
    {
        // Reuses todayLeftImpressTimes from the last ShowLeftImpressTimes call, so this refreshes
        // the VIP level in the text without recounting.
        lblLeftImpressTimes.text =
                            string.Format(StormLocalization.Get("Your_Vip{0}_CanImpress_{1}Times"),
                            RoleDataCenter.roleInfoData.roleInfoBean.vipLv.ToString(),
                            todayLeftImpressTimes.ToString());
    }

    private void ShowLeftImpressTimes(int useWorship)
    {
        curVipTempVO = RoleDataCenter.GetVipPrivilegeTemplateVo();
        // The template is keyed by the next attempt: after 2 uses it reads template 3, whose gold
        // is the cost of the next impress.
        impressDataTempVO = ImpressTemplateVODataCenter.GetTemplateVO(useWorship + 1, true);

        // When either template is missing, the UI and todayLeftImpressTimes keep their previous
        // values.
        if(impressDataTempVO == null || curVipTempVO == null)
        {
            return;
        }

        // Tries left equal the VIP allowance minus those used. An allowance of 5 with 2 used
        // leaves 3.
        todayLeftImpressTimes = curVipTempVO.impress - useWorship;
        if (todayLeftImpressTimes > 0)
        {
            lblImpressCostDiamond.text = impressDataTempVO.gold.ToString();
            // Exactly one of the free and paid markers is shown, chosen by whether the next
            // attempt costs gold.
            objImpressFree.gameObject.SetActive(impressDataTempVO.gold <= 0);
            objImpressNotFree.gameObject.SetActive(impressDataTempVO.gold > 0);
            btnImpressNormal.SetActive(true);
            btnRecharge.SetActive(false);
            objReachTopTimesNotice.SetActive(false);

            canGetGoldGroup.SetActive(true);
            vipPrivilegeCtrl.gameObject.SetActive(false);
            lblLeftImpressTimes.gameObject.SetActive(true);
            PlayerExpTemplateVO playerExpVO = PlayerExpTemplateVODataCenter.GetTemplateVO(RoleDataCenter.roleInfoData.roleInfoBean.lv, true);
            // Gold equals silver × (impressPlayerLv / 10000) × (1 + useWorship ×
            // frequencyCorrection / 10000). For example, silver 1000, impressPlayerLv 15000,
            // frequencyCorrection 500 and 2 uses give 1000 × 1.5 × 1.1 = 1650. The float is
            // printed without rounding.
            lblImpressGetGold.text =
                (impressDataTempVO.silver * (playerExpVO.impressPlayerLv / 10000f)
                * (1f + useWorship * impressDataTempVO.frequencyCorrection / 10000f))
                .ToString();
            lblLeftImpressTimes.text = 
                                string.Format(StormLocalization.Get("Your_Vip{0}_CanImpress_{1}Times"),
                                RoleDataCenter.roleInfoData.roleInfoBean.vipLv.ToString(),
                                todayLeftImpressTimes.ToString());
        }
        else
        {
            // Out of tries: the impress button and gold preview are hidden and the VIP privilege
            // tip is shown instead.
            btnImpressNormal.gameObject.SetActive(false);
            canGetGoldGroup.SetActive(false);
            vipPrivilegeCtrl.gameObject.SetActive(true);
            vipPrivilegeCtrl.SetCtrl();
            lblLeftImpressTimes.gameObject.SetActive(false);

            // If a template exists for the next VIP level, the recharge button is offered;
            // otherwise the top-level notice is shown.
            VipTemplateVO vipTempVO = VipTemplateVODataCenter.GetTemplateVO(RoleDataCenter.roleInfoData.roleInfoBean.vipLv + 1, false);
            btnRecharge.SetActive(vipTempVO != null);
            objReachTopTimesNotice.SetActive(vipTempVO == null);
        }
    }

    private void ShowLeftCanChouQianTimes(int number)
    {
        todayCanChouQianTimes = number;

        lblTodayCanChouQianTimes.text = todayCanChouQianTimes.ToString();
    }
    #region impress panel

    public void OnImpressClicked()
    {
        // The diamond check runs first and uses the next attempt's cost. It is skipped when no
        // template was loaded.
        if (impressDataTempVO != null && RoleDataCenter.roleInfoData.roleResBean.diamond < impressDataTempVO.gold)
        {
            // jump to diamond get page
            UIPanelManagerGlobal.GetInstance().OpenPanel("MaterialOriginPanel", 0, EItemType.Diamond);
            return;
        }
        else if(todayLeftImpressTimes <= 0)
        {
            // 判断是否能升级vip
            VipPrivilegeTemplateVO higherTempVO = VipPrivilegeTemplateVODataCenter.GetTemplateVO(RoleDataCenter.roleInfoData.roleInfoBean.vipLv + 2, false);
            // A privilege template found at vipLv + 2 chooses the upgrade notice, and otherwise
            // the next-day notice is shown.
            if (higherTempVO != null)
            {
                MUtils.ShowNotice(StormLocalization.Get("Impress_UpVipLev_CanAddTimes"), null, string.Empty, string.Empty, string.Empty, string.Empty);
            }
            else
            {
                MUtils.ShowNotice(StormLocalization.Get("Impress_Next_Day"), null, string.Empty, string.Empty, string.Empty, string.Empty);
            }
            return;
        }
        
        // Only reached when both checks pass; the server's answer arrives through
        // ReceiveImpressResultFromServer.
        ImpressCGMessage.CG_Worship(true);        
    }

    public void OnBallotClicked()
    {
        objImpressPanel.SetActive(false);
        objDrawPanel.SetActive(true);
        // The impress view is hidden before the ballot panel opens, so only one of the two views
        // is active.
        panelImpressBallot.OpenPanel();
    }

    public void OnHelpClick()
    {
        UIPanelManagerGlobal.GetInstance().OpenPanel("UIHelpPanel", StormLocalization.Get("ImpressHelp"));
    }
    #endregion

    public override void ClearLogicRef()
    {
        base.ClearLogicRef();
        // Clearing the singleton makes the static handlers ignore messages after teardown.
        instance = null;
    }

    #region vip btn logic

    /// <summary>
    /// 充值
    /// </summary>
    public void OnRechareBtnClicked()
    {
        UIPanelManagerMainCity.GetInstance().OpenPanel(UIPanelDefine.UIRechargePanel);
    }

    /// <summary>
    /// 更高VIP
    /// </summary>
    public void OnHigherVIPMoreTimesClicked()
    {
        UIPanelManagerMainCity.GetInstance().OpenPanel("VipPanel");
    }

    public void CloseBallotPanel()
    {
        // Worship info is requested again so the counters are current when the impress view
        // returns.
        ImpressCGMessage.CG_Show_Worship(true);
        objImpressPanel.SetActive(true);
        objDrawPanel.SetActive(false);
        panelImpressBallot.OnClose();
    }
    #endregion
}
