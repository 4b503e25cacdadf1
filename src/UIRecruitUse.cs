/*
 * Recruit buttons: each holds its recruit info and cost template, shows the cost, and sends the
 * recruit request when clicked. Subclasses split by payment: diamond controls can be free after a
 * cooldown and charge diamonds when items run short, while item controls open MaterialOriginPanel
 * instead. The one- and ten-pull controls store themselves in UIRecruitPanel.curUseRecruit before
 * sending, and the result panel later reads that for icons, labels and its continue button.
 * SetRecruitInfo must run before any click, since every cost check reads the templates it loads.
 */
using DataType;
using UnityEngine;
using CoroutineUtil;

public class UIRecruitUse : MonoBehaviour
{
	[HideInInspector]
	public RecruitInfo info;
	[HideInInspector]
	public PubFreeTemplateVO pubfreeTmpVO;
	[HideInInspector]
	public UIRecruitPanel recruitPanel;
	protected int itemNum;

	public UILabel totalItemNum; // 当前物品拥有的数量
	public UILabel useItemNum; // 使用信物
	public UIImageCtrl costImage;

	public virtual void SetRecruitInfo(RecruitInfo info, UIRecruitPanel panel = null)
	{
		this.info = info;
		this.recruitPanel = panel;

		// The cost template is keyed by recruitId; a missing one leaves pubfreeTmpVO null, which
		// UpdateItem and the send methods check.
		pubfreeTmpVO = PubFreeTemplateVODataCenter.GetTemplateVO(info.recruitId);
	}

	public virtual void OnClick()
	{
		/// 由子类重写
	}

	public virtual void SendRecruitRequest()
	{
		/// 由子类重写
	}

	public virtual void UpdateItem()
	{
		if (pubfreeTmpVO != null)
		{
			// itemNum is refreshed from the bag here and later read by the subclasses' send
			// methods.
			itemNum = BagDataCenter.GetItemNumByID(pubfreeTmpVO.itmeID);
			if (totalItemNum != null) {
				totalItemNum.text = itemNum + string.Empty;
			}
			TDDebug.LogUI("itemNum : " + itemNum);
			// The diamond price is shown when the recruit has no item type (0) or the bag holds
			// too few items. Example: needs 10, bag holds 3, diamonds shown.
			if (pubfreeTmpVO.itmeType == 0 || itemNum < pubfreeTmpVO.itmeNum)
			{
				useItemNum.text = pubfreeTmpVO.useDiamond.ToString();
				CommonItemInfoBundle diamondInfo = MaterialOriginPanel.GetCommonItemInfo(2, 0, false);
				costImage.SetImage(diamondInfo.iconID);
			}
			else
			{
				useItemNum.text = pubfreeTmpVO.itmeNum.ToString();
				CommonItemInfoBundle itemInfo = MaterialOriginPanel.GetCommonItemInfo(pubfreeTmpVO.itmeType, pubfreeTmpVO.itmeID, false);
				costImage.SetImage(itemInfo.iconID);
			}			
		}
	}
}

public class UIRecruitUseDiamond : UIRecruitUse
{
	public UILabel getLabel;
	public UILabel timeOverLabel;
	public UICountDownTimer timeLabel;
	public GameObject cost;
	public GameObject costGo;
	public GameObject freeGo;
    private RecruitycleTemplateVO recrutycleTmpVO;
	protected int isCanFree;
	protected int diamondNum;

	public override void SetRecruitInfo(RecruitInfo info, UIRecruitPanel panel = null)
	{
		base.SetRecruitInfo(info, panel);

		// Resets to the paid state before UpdateItem, then the cooldown decides whether to switch
		// to free.
		recrutycleTmpVO = RecruitycleTemplateVODataCenter.GetTemplateVO(info.recruitInfoId);
		if (getLabel != null && recrutycleTmpVO != null)
		{
			getLabel.text = StormLocalization.Get( recrutycleTmpVO.willBe);
		}
		timeOverLabel.gameObject.SetActive(false);
		if (costGo != null) {
			costGo.SetActive(true);
		}
		if (cost != null) {
			cost.SetActive(true);
		}
		timeLabel.gameObject.SetActive(true);
		if (freeGo != null) {
			freeGo.SetActive(false);
		}

		UpdateItem();

		// A positive cooldown starts a countdown that names TimeOver as its callback on this
		// gameObject and keeps isCanFree at 0; zero or less shows free at once.
		if (info.freeCdTime > 0)
		{
			timeLabel.StartCountDown(info.freeCdTime, gameObject, "TimeOver", UICountDownTimer.TimerType.SystemTime);
			isCanFree = 0;
		}
		else
		{          
			TimeOver();
		}
	}

	public virtual void UpdateDiamond(int diamondNum)
	{
		this.diamondNum = diamondNum;
		TDDebug.LogUI("diamondnum : " + diamondNum);
	}

	/// <summary>
	/// This diamond control only flips the panel animation; it sends nothing.
	/// </summary>
	public override void OnClick()
	{
		if (recruitPanel != null)
		{
			recruitPanel.FlipDiamomdAnimation();
		}
	}

	public override void SendRecruitRequest()
	{
	}

	private void TimeOver()
	{
		// Swaps the cost and timer for the free marker and sets isCanFree to 1, which DiamondOne
		// sends with its request.
		timeOverLabel.gameObject.SetActive(true);
		if (costGo != null) {
			costGo.SetActive(false);
		}
		timeLabel.gameObject.SetActive(false);
		if (cost != null) {
			cost.gameObject.SetActive(false);
		}

		isCanFree = 1;
		if (freeGo != null) {
			freeGo.SetActive(true);
		}
	}
}

public class UIRecruitUseDiamondOne : UIRecruitUseDiamond
{
	public override void OnClick()
	{
		TDDebug.LogUI("UIRecruitUseDiamond OnClick");
		UIRecruitPanel.curUseRecruit = this;
		SendRecruitRequest();
	}

	public override void SendRecruitRequest()
	{
		if (pubfreeTmpVO != null)
		{
		  // Free pulls bypass the cost. Otherwise, too few items means a diamond check that may
		  // show a notice and send nothing, and enough items sends with isCanFree 0.
		  if (isCanFree == 1)
			{
				RecruitCGMessage.CG_Hero_Recruit(info.recruitId, isCanFree);
			}
			else if (itemNum < pubfreeTmpVO.itmeNum)
			{
				if (MUtils.CheckUserDiamondAndShowNotice(pubfreeTmpVO.useDiamond))
				{
					RecruitCGMessage.CG_Hero_Recruit(info.recruitId, isCanFree);
				}
			}
			else
			{
				RecruitCGMessage.CG_Hero_Recruit(info.recruitId, isCanFree);
			}
		}
		else
		{
			Debug.LogError("UIRecruitUseItemTen's pubfreeTmpVO is NULL");
		}
	}
}

/// <summary>
/// Derives from UIRecruitUse directly, so it has no free cooldown and always sends 0 as the free
/// flag.
/// </summary>
public class UIRecruitUseDiamondTen : UIRecruitUse
{
    public UILabel useDiamondNum;
    public UILabel getLabel;

	private RecruitycleTemplateVO recrutycleTmpVO;

	public override void SetRecruitInfo(RecruitInfo info, UIRecruitPanel panel = null)
	{
		base.SetRecruitInfo(info, panel);

		useDiamondNum.text = pubfreeTmpVO.useDiamond + string.Empty;
		UpdateItem();
    }

    public override void OnClick()
    {
        TDDebug.LogUI("UIRecruitUseItemTen OnClick");
        UIRecruitPanel.curUseRecruit = this;
        SendRecruitRequest();
    }

    public override void SendRecruitRequest()
    {
		if (pubfreeTmpVO != null)
		{
			// Short on items: the request goes out only if the diamond check passes.
			if (itemNum < pubfreeTmpVO.itmeNum)
			{
				if (MUtils.CheckUserDiamondAndShowNotice(pubfreeTmpVO.useDiamond))
				{
					RecruitCGMessage.CG_Hero_Recruit(info.recruitId, 0);
				}
			}
			else
			{
				RecruitCGMessage.CG_Hero_Recruit(info.recruitId, 0);
			}
		}
		else
		{
			Debug.LogError("UIRecruitUseItemTen's pubfreeTmpVO is NULL");
		}
    }	
}

public class UIRecruitUseItem : UIRecruitUse
{
	public override void SetRecruitInfo(RecruitInfo info, UIRecruitPanel panel)
	{
		base.SetRecruitInfo(info, panel);
		// itemNum is read here because this UpdateItem override does not read the bag; it always
		// shows the item price, even when the bag is short.
		itemNum = BagDataCenter.GetItemNumByID(pubfreeTmpVO.itmeID);
		UpdateItem();
	}

	/// <summary>
	/// Flips the item animation only; sends nothing.
	/// </summary>
	public override void OnClick()
	{
		if (recruitPanel != null)
		{
			recruitPanel.FlipItemAnimation();
		}
	}

	public override void SendRecruitRequest()
	{
	}

    public override void UpdateItem()
	{
		if (pubfreeTmpVO != null)
		{
			if (totalItemNum != null) {
				totalItemNum.text = itemNum + string.Empty;
			}
			TDDebug.LogUI("itemNum : " + itemNum);
			
			useItemNum.text = pubfreeTmpVO.itmeNum.ToString();
			CommonItemInfoBundle itemInfo = MaterialOriginPanel.GetCommonItemInfo(pubfreeTmpVO.itmeType, pubfreeTmpVO.itmeID, false);
			costImage.SetImage(itemInfo.iconID);
		}
	}
}

public class UIRecruitUseItemOne : UIRecruitUseItem
{
	public override void OnClick()
	{
		TDDebug.LogUI("UIRecruitUseItem OnClick");
		UIRecruitPanel.curUseRecruit = this;
		// With no template, the click records this control but sends nothing and logs nothing.
		if (pubfreeTmpVO != null)
		{
			SendRecruitRequest();        
		}
	}

	public override void SendRecruitRequest()
	{
		if (pubfreeTmpVO != null)
		{
			// Too few items opens MaterialOriginPanel with the item id and type instead of
			// sending.
			if (itemNum < pubfreeTmpVO.itmeNum)
			{
				UIPanelManagerGlobal.GetInstance().OpenPanel("MaterialOriginPanel", new object[] { pubfreeTmpVO.itmeID, pubfreeTmpVO.itmeType });
			}
			else
			{
				RecruitCGMessage.CG_Hero_Recruit(info.recruitId, 0);
			}
		}
		else
		{
			Debug.LogError("UIRecruitUseItemTen's pubfreeTmpVO is NULL");
		}
	}
}

public class UIRecruitUseItemTen : UIRecruitUseItem
{
	public override void OnClick()
	{
		TDDebug.LogUI("UIRecruitUseItem OnClick");
		UIRecruitPanel.curUseRecruit = this;
		SendRecruitRequest();
	}

	public override void SendRecruitRequest()
	{
		if (pubfreeTmpVO != null)
		{
			// Same rule as the one-pull item control.
			if (itemNum < pubfreeTmpVO.itmeNum)
			{
				UIPanelManagerGlobal.GetInstance().OpenPanel("MaterialOriginPanel", new object[] { pubfreeTmpVO.itmeID, pubfreeTmpVO.itmeType });
			}
			else
			{
				RecruitCGMessage.CG_Hero_Recruit(info.recruitId, 0);
			}
		}
		else
		{
			Debug.LogError("UIRecruitUseItemTen's pubfreeTmpVO is NULL");
		}
	}
}
