/*
 * Shows gold, diamond and one configurable resource count in a top bar, refreshing all three
 * through ShowMoneyNum when the requested data arrives. Start requests player info, plus club
 * personal info when the resource is club contribution or player info again for GoldPetScore. It
 * also looks up any backgrounds not assigned in the inspector by child path and makes each one
 * clickable to open a tips panel just below it. OnDestroy removes the callbacks Start registered,
 * and reqeustDataType remembers the extra one.
 */
using System;
using UnityEngine;
/// <summary>
/// 右上角顶部货币展示控件
/// 默认显示金币、钻石、资源（军贡、炼金元素等）数量
/// 如果需要显示其他资源 请自行继承该控件
/// 显示的资源数量请参考 coinTemplateVODataCenter.cs
/// </summary>
public class UIMoneyCtrl : MonoBehaviour {

	public GameObject goldBg;
	public UILabel goldNum;
	public UIButton goldAddButton;

	public GameObject diamondBg;
	public UILabel diamondNum;
	public UIButton diamondAddButton;

	public GameObject exchangeBg;
	public UILabel exchangeNum;
	public UIButton exchangeAddButton;
	public EItemType exchangeType = EItemType.Essence;

	/// <summary>
	/// Records the extra data type registered in Start besides player info, so OnDestroy can remove
	/// that callback; NONE means no extra type was registered.
	/// </summary>
	EmDataType reqeustDataType = EmDataType.NONE;

	void Start () {
		if (exchangeType == EItemType.ClubContribute) {
			reqeustDataType = EmDataType.CLUB_PERSONAL_INFO;
			DynamicDataCenter.RequestData (reqeustDataType, ShowMoneyNum, true);
		} else if (exchangeType == EItemType.GoldPetScore) {
			reqeustDataType = EmDataType.PLAYERINFO;
			DynamicDataCenter.RequestData (reqeustDataType, ShowMoneyNum, true);
		}
		DynamicDataCenter.RequestData (EmDataType.PLAYERINFO, ShowMoneyNum, true);

		// A background that has no UIButton yet gets a new 160x46 collider centred 30 units to its
		// left. A background that already has a button keeps its collider size and gets only the
		// new centre.
		Vector3 boxColSize = new Vector3 (160f, 46f, 0f);
		Vector3 boxColOffset = new Vector3 (-30f, 0f, 0f);
		// The same steps run for all three backgrounds. A missing reference is found by child
		// path, a new button gets white hover and pressed colours, and the tips handler is added
		// only when onClick does not already contain it, so it is never added twice.
		if (null == goldBg) {
			Transform goldT = transform.Find ("Gold/Bg_Gold");
			if (goldT != null) {
				goldBg = goldT.gameObject;
				if (null != goldBg) {
					UIButton tempButton = goldBg.GetComponent<UIButton> ();
					if (null == tempButton) {
						tempButton = goldBg.AddComponent<UIButton> ();
						BoxCollider tempCol = goldBg.AddComponent<BoxCollider> ();
						tempCol.size = boxColSize;
						tempCol.center = boxColOffset;
						tempButton.hover = Color.white;
						tempButton.pressed = Color.white;
						// The true argument applies the normal state immediately instead of
						// animating to it.
						tempButton.SetState (UIButtonColor.State.Normal, true);
					} else {
						BoxCollider tempCol = goldBg.GetComponent<BoxCollider> ();
						tempCol.center = boxColOffset;
					}
					EventDelegate ed = new EventDelegate (this, "OnShowGoldTips");
					if (!tempButton.onClick.Contains (ed)) {
						tempButton.onClick.Add (ed);
					}
				}
			}
		} else {
			UIButton tempButton = goldBg.GetComponent<UIButton> ();
			if (null == tempButton) {
				tempButton = goldBg.AddComponent<UIButton> ();
				BoxCollider tempCol = goldBg.AddComponent<BoxCollider> ();
				tempCol.size = boxColSize;
				tempCol.center = boxColOffset;
				tempButton.hover = Color.white;
				tempButton.pressed = Color.white;
				tempButton.SetState (UIButtonColor.State.Normal, true);
			} else {
				BoxCollider tempCol = goldBg.GetComponent<BoxCollider> ();
				tempCol.center = boxColOffset;
			}
			EventDelegate ed = new EventDelegate (this, "OnShowGoldTips");
			if (!tempButton.onClick.Contains (ed)) {
				tempButton.onClick.Add (ed);
			}
		}
		
		if (null == diamondBg) {
			Transform diamondT = transform.Find ("Diamond/Bg_Diamond");
			if (diamondT != null) {
				diamondBg = diamondT.gameObject;
				if (null != diamondBg) {
					UIButton tempButton = diamondBg.GetComponent<UIButton> ();
					if (null == tempButton) {
						tempButton = diamondBg.AddComponent<UIButton> ();
						BoxCollider tempCol = diamondBg.AddComponent<BoxCollider> ();
						tempCol.size = boxColSize;
						tempCol.center = boxColOffset;
						tempButton.hover = Color.white;
						tempButton.pressed = Color.white;
						tempButton.SetState (UIButtonColor.State.Normal, true);
					} else {
						BoxCollider tempCol = diamondBg.GetComponent<BoxCollider> ();
						tempCol.center = boxColOffset;
					}

					EventDelegate ed = new EventDelegate(this, "OnShowDiamondTips");
					if( !tempButton.onClick.Contains(ed) ){
						tempButton.onClick.Add(ed);	
					}
				}
			}
		} else {
			UIButton tempButton = diamondBg.GetComponent<UIButton> ();
			if (null == tempButton) {
				tempButton = diamondBg.AddComponent<UIButton> ();
				BoxCollider tempCol = diamondBg.AddComponent<BoxCollider> ();
				tempCol.size = boxColSize;
				tempCol.center = boxColOffset;
				tempButton.hover = Color.white;
				tempButton.pressed = Color.white;
				tempButton.SetState (UIButtonColor.State.Normal, true);
			} else {
				BoxCollider tempCol = diamondBg.GetComponent<BoxCollider> ();
				tempCol.center = boxColOffset;
			}

			EventDelegate ed = new EventDelegate(this, "OnShowDiamondTips");
			if( !tempButton.onClick.Contains(ed) ){
				tempButton.onClick.Add(ed);	
			}
		}

		if( null == exchangeBg ){
			Transform resT = transform.Find("Exchange/Bg_Exchange");
			if (resT != null) {
				exchangeBg = resT.gameObject;
				if (null != exchangeBg) {
					UIButton tempButton = exchangeBg.GetComponent<UIButton> ();
					if (null == tempButton) {
						tempButton = exchangeBg.AddComponent<UIButton> ();
						BoxCollider tempCol = exchangeBg.AddComponent<BoxCollider> ();
						tempCol.size = boxColSize;
						tempCol.center = boxColOffset;
						tempButton.hover = Color.white;
						tempButton.pressed = Color.white;
						tempButton.SetState (UIButtonColor.State.Normal, true);
					} else {
						BoxCollider tempCol = exchangeBg.GetComponent<BoxCollider> ();
						tempCol.center = boxColOffset;
					}

					EventDelegate ed = new EventDelegate(this, "OnShowExchangeTips");
					if( !tempButton.onClick.Contains(ed) ){
						tempButton.onClick.Add(ed);	
					}
				}
			}
		}else{
			UIButton tempButton = exchangeBg.GetComponent<UIButton> ();
			if (null == tempButton) {
				tempButton = exchangeBg.AddComponent<UIButton> ();
				BoxCollider tempCol = exchangeBg.AddComponent<BoxCollider> ();
				tempCol.size = boxColSize;
				tempCol.center = boxColOffset;
				tempButton.hover = Color.white;
				tempButton.pressed = Color.white;
				tempButton.SetState (UIButtonColor.State.Normal, true);
			} else {
				BoxCollider tempCol = exchangeBg.GetComponent<BoxCollider> ();
				tempCol.center = boxColOffset;
			}
			
			EventDelegate ed = new EventDelegate(this, "OnShowExchangeTips");
			if( !tempButton.onClick.Contains(ed) ){
				tempButton.onClick.Add(ed);	
			}
		}

		Transform goldBtnT = transform.Find ("Gold/Btn_Add");
		if (goldBtnT == null) {
			goldBtnT = transform.Find ("Gold/Btn_Gold");
		}
		// The gold add button, found under either child name, is hidden when function 20 is
		// switched off by GM, the same check that OnAddGoldBtnClicked makes.
		if (goldBtnT != null) {
			if( FunctionOpenMgr.CheckFunctionOffByGM(20) ){
				goldBtnT.gameObject.SetActive(false);
			}
		}
	}

	void OnDestroy(){
		if (reqeustDataType != EmDataType.NONE) {
			DynamicDataCenter.RemoveCallBack (reqeustDataType, ShowMoneyNum);
		}
		DynamicDataCenter.RemoveCallBack (EmDataType.PLAYERINFO, ShowMoneyNum);
	}

	/// <summary>
	/// 设置 金币 钻石 和其他消耗点 显示相应的数值
	/// </summary>
	public void ShowMoneyNum(params System.Object[] paras){
		ShowGold ();
		ShowDiamond ();
		ShowMoney ();
	}

	#region 金币
	/// <summary>
	/// Shows the gold.显示当前金币数量
	/// </summary>
	public void ShowGold(){
		if (null != goldNum) {
			goldNum.text =MUtils.FormatNumber( RoleDataCenter.roleInfoData.roleResBean.gold);
		}
	}

	/// <summary>
	/// Ons the add gold button clicked.点击金币增加按钮跳转到充值界面
	/// </summary>
	public void OnAddGoldBtnClicked(){
		#region 管理GM关闭功能
		// The GM check runs first and returns silently. A function the player has not opened yet
		// shows that function's click tip as a notice instead.
		if(FunctionOpenMgr.CheckFunctionOffByGM(20))
		{
			return;
		}
		#endregion

        if( !RoleDataCenter.IsFunctionOpened( 20 ) ){
			NewFunctionTemplateVO tempVO = NewFunctionTemplateVODataCenter.GetTemplateVO( 20 );
            MUtils.ShowNotice( StormLocalization.Get(tempVO.clickTips) );
            return;
        }

        UIPanelManagerMainCity.GetInstance().OpenPanel("ImpressPanel");
	}

    public void OnShowGoldTips()
    {
        if (goldBg == null)
            return;

        // Places the tips 45 units below the background, divided by half the root's manual height.
        // With manualHeight 640 the offset is 45 / 320 = 0.140625. Because manualHeight / 2 is
        // integer division, 641 also gives 320.
        Vector3 pos = new Vector3(goldBg.transform.position.x,goldBg.transform.position.y - 45f / (UIRoot.list[0].manualHeight/2 ), goldBg.transform.position.z );
        UIPanelManagerGlobal.GetInstance().OpenPanel("UICommonTipsPanel", StormLocalization.Get("coinType1"),pos);
    }

	#endregion	
	
	#region 充值 钻石
	/// <summary>
	/// Shows the diamond.显示当前钻石数量
	/// </summary>
	public void ShowDiamond(){
		if (null != diamondNum) {
			diamondNum.text =MUtils.FormatNumber(  RoleDataCenter.roleInfoData.roleResBean.diamond );
		}
	}
	
	/// <summary>
	/// Ons the add diamond button clicked.点击钻石增加按钮跳转到充值界面
	/// </summary>
	public void OnAddDiamondBtnClicked(){
		// Function 7 gates the recharge panel the same way function 20 gates gold, but without the
		// GM check.
		if( !RoleDataCenter.IsFunctionOpened( 7 ) ){
			NewFunctionTemplateVO tempVO = NewFunctionTemplateVODataCenter.GetTemplateVO( 7 );
			MUtils.ShowNotice( StormLocalization.Get(tempVO.clickTips) );
			return;
		}
		//打开充值界面
		UIPanelManagerMainCity.GetInstance().OpenPanel( UIPanelDefine.UIRechargePanel );
	}

	public void OnShowDiamondTips()
	{
		if (diamondBg == null)
            return;

		// Uses the same offset rule as the gold tips.
		Vector3 pos = new Vector3(diamondBg.transform.position.x, diamondBg.transform.position.y - 45f / (UIRoot.list[0].manualHeight / 2), diamondBg.transform.position.z);
		UIPanelManagerGlobal.GetInstance().OpenPanel("UICommonTipsPanel", StormLocalization.Get("coinType2"),pos);
	}
	#endregion
	
	#region 资源
	/// <summary>
	/// Shows the money.显示当前资源数量
	/// </summary>
	public void ShowMoney(){
		// Returns when there is no label, so the icon is updated only together with the number.
		if (null == exchangeNum) {
			return;
		}
		// The count comes from the bundle for exchangeType with id 0. Only Mineral is formatted
		// with FormatNumber; the other types use plain ToString.
		CommonItemInfoBundle info = MaterialOriginPanel.GetCommonItemInfo ((int)exchangeType, 0, true);
		if (exchangeType == EItemType.Mineral) {
			exchangeNum.text = MUtils.FormatNumber (info.ownCount);
		} else {
			exchangeNum.text = info.ownCount.ToString ();
		}

		UIImageCtrl icon = exchangeBg.GetComponent<UIImageCtrl> ();
		if (icon != null) {
			// SetImage skips the reload when the resource icon id has not changed since the last
			// refresh.
			icon.SetImage (info.iconID);
		}
	}
	
	/// <summary>
	/// Ons the add money button clicked.点击资源增加按钮
	/// </summary>
	public void OnAddExchangeBtnClicked(){
		switch( exchangeType ){
		case EItemType.Essence:
			UIPanelManagerMainCity.GetInstance ().OpenPanel ("TreasureShop");
			break;
		case EItemType.ClubContribute:
			break;
		case EItemType.GoldPetScore:
			break;
		default:
			break;
		}
	}

	public void OnShowExchangeTips()
	{
		if (exchangeBg == null)
			return;
		
		Vector3 pos = new Vector3(exchangeBg.transform.position.x, exchangeBg.transform.position.y - 45f / (UIRoot.list[0].manualHeight / 2), exchangeBg.transform.position.z);
        // The tip text is the localized typeID of the coin template for exchangeType, and no panel
        // opens when there is no template.
        coinTemplateVO vo = coinTemplateVODataCenter.GetTemplateVO((int)exchangeType);
        if (vo != null)
        {
            string value = StormLocalization.Get(vo.typeID);
            UIPanelManagerGlobal.GetInstance().OpenPanel("UICommonTipsPanel", value, pos);
        }
	}
	#endregion
}
