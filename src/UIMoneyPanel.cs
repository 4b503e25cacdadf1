/*
 * Shows a notice about spending or lacking copper coins or gold and turns the OK button into the
 * matching follow-up action. ShowPanel opens the panel through the global panel manager. InitPanel
 * stores an optional target object and method name. SetContent then sets the text and binds OK to
 * GoToColectCoin, Recharge or SureCost, depending on the notice type. SureCost is the only path
 * that uses the stored target, calling it by name. The closing paths go through CloseMoneyPanel,
 * which drops the stored target before CloseClick.
 */
using UnityEngine;

public class UIMoneyPanel : UIPanelCtrlBase
{
    public UILabel contentLabel;
	public UIToggle checkButton;
	public UIButton okButton;
	public UILabel okLabel;
	public UIButton cancelBuntton;

    private GameObject mhandleObj;
    private string mhandleFun;

    public static void ShowPanel(ENoticType noticType ,int costNum, bool showCheckBtn, GameObject handleObj = null, string handleFun = null)
    {
        // If opening gives null or a panel of another type, the `as` cast yields null and the
        // notice is left unconfigured.
        UIMoneyPanel moneyPanel = UIPanelManagerGlobal.GetInstance().OpenPanel("MoneyNoticPanel", new object[0]) as UIMoneyPanel;
        if (null != moneyPanel)
        {
            moneyPanel.InitPanel(noticType, costNum, showCheckBtn, handleObj, handleFun);
        }
    }

    private void InitPanel(ENoticType noticType ,int costNum, bool showCheckBtn ,GameObject handleObj, string handleFun)
    {
        // The target is only called from SureCost, so it matters only for CoinEnough and
        // GoldEnough notices.
        mhandleObj = handleObj;
        mhandleFun = handleFun;

        SetContent(noticType, costNum);
        SetCheckBtnState(showCheckBtn);
    }

    protected override void _OnClose()
    {
        
    }

    //--------------------------------------------------------------
    //界面逻辑
    void SetContent(ENoticType noticType ,int costNum)
    {
        // Delegates from earlier shows are removed first, so one OK press runs only the action for
        // the current notice type.
        okButton.onClick.Clear();
        // A notice type other than these four leaves the label text from the previous show and an
        // OK button with no action, because the delegates were just cleared.
        if (noticType == ENoticType.CoinLess)
        {
            //铜钱不足，是否现在获取铜钱
            contentLabel.text = StormLocalization.Get("MoneyNotic_CoinLess");
            TDDebug.LogUI("MoneyNoticPanel.contentLabel.text = 铜钱不足，是否前往聚宝盆功能快速获取铜钱");
            // NGUI's EventDelegate binds the handler by method name, so renaming GoToColectCoin
            // (or Recharge, SureCost) leaves the button with no action.
            okButton.onClick.Add(new EventDelegate(this, "GoToColectCoin"));
            okLabel.text = StormLocalization.Get("MoneyNotic_Jump");
        }
        else if (noticType == ENoticType.GoldLess)
        {
            contentLabel.text = StormLocalization.Get("MoneyNotic_GoldLess");
            TDDebug.LogUI("MoneyNoticPanel.contentLabel.text = 哎呀，元宝不够用了，要不要去充一点");
            okButton.onClick.Add(new EventDelegate(this, "Recharge"));
            okLabel.text = StormLocalization.Get("MoneyNotic_Rechagre");
        }
        else if (noticType == ENoticType.CoinEnough)
        {
            // costNum fills the {0} slot of the localized text; for example, 500 puts "500" into
            // the confirmation. Only the two "Enough" types use costNum.
            contentLabel.text = string.Format(StormLocalization.Get("MoneyNotic_CoinEnough"), costNum);
            TDDebug.LogUI("MoneyNoticPanel.contentLabel.text = 确认花费铜钱");
            okButton.onClick.Add(new EventDelegate(this, "SureCost"));
            okLabel.text = StormLocalization.Get("MoneyNotic_Sure");
        }
        else if (noticType == ENoticType.GoldEnough)
        {
            contentLabel.text = string.Format(StormLocalization.Get("MoneyNotic_GoldEnough"), costNum);
            TDDebug.LogUI("MoneyNoticPanel.contentLabel.text = 确认花费元宝");
            okButton.onClick.Add(new EventDelegate(this, "SureCost"));
            okLabel.text = StormLocalization.Get("MoneyNotic_Sure");
        }
     	
    }
    void SetCheckBtnState(bool showCheckBtn)
    {
        checkButton.gameObject.SetActive(showCheckBtn);
    }

    void Recharge()
    {
        // When the VIP function is still locked, the unlock hint from its function template is
        // shown and the notice closes without opening recharge.
        if (!RoleDataCenter.IsFunctionOpened((int)EmFunctionID.Vip))
        {
            NewFunctionTemplateVO vo = NewFunctionTemplateVODataCenter.GetTemplateVO((int)EmFunctionID.Vip);
            MUtils.ShowNotice(StormLocalization.Get(vo.clickTips), null, null);
            CloseMoneyPanel();
            return;
        }

		UIPanelManagerMainCity.GetInstance().OpenPanel(UIPanelDefine.UIRechargePanel);
        CloseMoneyPanel();
        TDDebug.LogUI("跳到充值界面");
    }
    void GoToColectCoin()
    {
        // Unlike Recharge, the locked case here returns without closing, so the notice stays on
        // screen after the hint.
        if (!RoleDataCenter.IsFunctionOpened((int)EmFunctionID.GetCopperjar))
        {
            NewFunctionTemplateVO vo = NewFunctionTemplateVODataCenter.GetTemplateVO((int)EmFunctionID.GetCopperjar);
            MUtils.ShowNotice(StormLocalization.Get(vo.clickTips), null, null);
            return;
        }

        // Main-city panels are cleared before ImpressPanel opens, so it is not stacked over them.
        UIPanelManagerMainCity.GetInstance().ClearPanel(true);
        UIPanelManagerMainCity.GetInstance().OpenPanel("ImpressPanel");
        CloseMoneyPanel();

    }
    void SureCost()
    {
        TDDebug.LogUI("确认消费");

        //Check and update UI
        if (null != mhandleObj && !string.IsNullOrEmpty(mhandleFun))
        {
            // Unity's SendMessage calls the named method on each component of the target object,
            // passing no argument.
            mhandleObj.SendMessage(mhandleFun);
        }
        CloseMoneyPanel();
    }
    void Cancel()
    {
        CloseMoneyPanel();
        TDDebug.LogUI("取消");
    }
    void CheckButtonClick()
    {
        TDDebug.LogUI("选中");
    }

    void CloseMoneyPanel()
    {
        // The target is cleared on close so the panel keeps no reference to the caller's object
        // while hidden.
        mhandleObj = null;
        mhandleFun = null;
        CloseClick();
    }

	
}
