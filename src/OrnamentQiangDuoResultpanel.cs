/*
 * Summarises a GC_Grab_Result_Msg. It totals exp and money over all reward lists, shows a message
 * about whether a fragment was obtained, and lists card prizes plus fragment items in a grid.
 * CheckIsGetSuiPian must run first, because its flags decide the text in SetMoneyAndExpInfo and
 * the grid contents in SetCardListInfo. The static isPanelOpen tracks whether the panel is open.
 * Closing the panel reopens OrnamentPickPanel with a flag based on the pick mode and on whether
 * the target fragment came up.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class OrnamentQiangDuoResultpanel : UIPanelCtrlBase {
	public UILabel labelExp;
	public UILabel labelMoney;
	public UILabel labelGetSuiPian;
	public UILabel labelPickTimes;
	public AwardGridCtrl gridAward;
	public UIScrollView gridView;
	public static bool isPanelOpen = false;
	
	private bool isGetSuiPian;
	private bool isGetSuiPianInCard;
	private bool isQDSuiPian;
	private int moneyNum;
	private int expNum;
	private List<RewardData> cardItemList = new List<RewardData>();
	private bool isPickFiveTimes = true;
	
	private void InitUI() {
		isPickFiveTimes = true;
		isGetSuiPian = false;
		isGetSuiPianInCard = false;
		isQDSuiPian = false;
		cardItemList.Clear();
		moneyNum = 0;
		expNum = 0;
		
		labelExp.text = "0";
		labelGetSuiPian.text = string.Empty;
		labelMoney.text = "0";
	}
	
	protected override void _OnOpen(params object[] obj) {
		isPanelOpen = true;
		InitUI();
		if (obj != null) {
			// obj[1] is the five-pick flag. When only the message is passed, the flag defaults to
			// true.
			if (obj.Length > 1) {
				SetShowDataFromServer((GC_Grab_Result_Msg)obj[0], (bool)obj[1]);
			} else if (obj.Length > 0) {
				SetShowDataFromServer((GC_Grab_Result_Msg)obj[0], true);
			}
		}
	}
	
	protected override void _OnClose() {
		isPanelOpen = false;
	}
	
	public override void CloseClick ()
	{
		base.CloseClick ();
		if (isPickFiveTimes) {
			// Passes true only in five-pick mode when the target fragment was found neither in the
			// rewards nor in any card. Otherwise it passes false.
			UIPanelManagerMainCity.GetInstance().OpenPanel("OrnamentPickPanel", !(isGetSuiPian || isGetSuiPianInCard));
		} else {
			UIPanelManagerMainCity.GetInstance().OpenPanel("OrnamentPickPanel", false);
		}
	}
	
	public void SetShowDataFromServer(GC_Grab_Result_Msg msg, bool isFivePick) {
		// If the panel is inactive in the hierarchy, the message is ignored and the labels keep
		// the values set by InitUI.
		if (gameObject.activeInHierarchy) {
			isPickFiveTimes = isFivePick;
			CheckIsGetSuiPian(msg);
			SetMoneyAndExpInfo(msg);
			SetCardListInfo(msg);
		}
	}
	
	private void SetMoneyAndExpInfo(GC_Grab_Result_Msg msg) {
		expNum = 0;
		moneyNum = 0;
		foreach (RewardsList rewardList in msg.rewardsList) {
			foreach (RewardData ele in rewardList.rewardDataList) {
				switch ((EItemType)ele.rewardKind) {
				case EItemType.PlayerExp:
					expNum += ele.rewardCount;
					break;
				case EItemType.Gold:
				case EItemType.Diamond:
					moneyNum += ele.rewardCount;
					break;
				default:
					break;
				}
			}
		}
		labelExp.text = expNum.ToString();
		labelMoney.text = moneyNum.ToString();
		
		// Four texts are possible, depending on whether a fragment was obtained and on the pick
		// mode. Five-pick names the single target fragment, and the other mode names the target
		// ornament with the "all fragments" wording. If the needed OrnamentDataCenter value is
		// null, the label stays empty.
		if (isGetSuiPian) {
			if (isPickFiveTimes) {
				if (OrnamentDataCenter.curQiangDuoSPItemVO != null) {
					labelGetSuiPian.text = string.Format(StormLocalization.Get("Ornament_Get_Suipian"), string.Format("{0}{1}[-]", MUtils.GetHeroQualityColor(OrnamentDataCenter.curQiangDuoSPItemVO.grade), StormLocalization.Get(OrnamentDataCenter.curQiangDuoSPItemVO.nameID)));
				}
			} else {
				if (OrnamentDataCenter.curQiangDuoOrnamentInfo != null) {
					labelGetSuiPian.text = string.Format(StormLocalization.Get("Ornament_Get_AllSuipian"), string.Format("{0}{1}[-]", MUtils.GetHeroQualityColor(OrnamentDataCenter.curQiangDuoOrnamentInfo.ornamentsTempVO.grade), StormLocalization.Get(OrnamentDataCenter.curQiangDuoOrnamentInfo.ornamentsTempVO.nameID)));
				}
			}
		} else {
			if (isPickFiveTimes) {
				labelGetSuiPian.text = StormLocalization.Get("Ornament_Not_Get_Suipian");
			} else {
				if (OrnamentDataCenter.curQiangDuoOrnamentInfo != null) {
					labelGetSuiPian.text = string.Format(StormLocalization.Get("Ornament_Not_Get_AllSuipian"), string.Format("{0}{1}[-]", MUtils.GetHeroQualityColor(OrnamentDataCenter.curQiangDuoOrnamentInfo.ornamentsTempVO.grade), StormLocalization.Get(OrnamentDataCenter.curQiangDuoOrnamentInfo.ornamentsTempVO.nameID)));
				}
			}
		}
	}
	
	/// <summary>
	/// Card prizes are collected in message order, fragment entries are appended, and the whole
	/// list is then reversed, so fragments come first. For example, cards A and B with chip C are
	/// shown as C, B, A.
	/// </summary>
	public void SetCardListInfo(GC_Grab_Result_Msg msg) {
		RewardData itemInfo = null;
		cardItemList.Clear();
		foreach (RewardsList rewardList in msg.rewardsList) {
			if (rewardList.cardId != 0) {
				CardTemplateVO cardTempVo = CardTemplateVODataCenter.GetTemplateVO(rewardList.cardId, true);
				if (cardTempVo != null) {
					itemInfo = new RewardData();
					itemInfo.rewardCount = cardTempVo.itmeNum;
					itemInfo.rewardId = cardTempVo.itmeID;
					itemInfo.rewardKind = cardTempVo.itmeType;
					cardItemList.Add(itemInfo);
				}
			}
		}
		// The count is taken before fragment entries are added, so it counts only cards whose
		// template was found.
		labelPickTimes.text = string.Format(StormLocalization.Get("Ornament_PickResult_Times"), cardItemList.Count);
		
		// When the target fragment came from the rewards, one entry of kind 14 is added for it and
		// chipList is ignored. The reverse happens only if that target is non-null, so otherwise
		// the cards stay in message order.
		if (isQDSuiPian) {
			if (OrnamentDataCenter.curQiangDuoSPItemVO != null) {
				itemInfo = new RewardData();
				itemInfo.rewardCount = 1;
				itemInfo.rewardId = OrnamentDataCenter.curQiangDuoSPItemVO.ornamentsID;
				itemInfo.rewardKind = 14;
				cardItemList.Add(itemInfo);
				cardItemList.Reverse();
			}
		} else {
			foreach(int chipId in msg.chipList){
				itemInfo = new RewardData();
				itemInfo.rewardCount = 1;
				itemInfo.rewardId = chipId;
				itemInfo.rewardKind = 14;
				cardItemList.Add(itemInfo);
			}
			cardItemList.Reverse();
		}
		gridAward.ShowAwards(cardItemList);
		gridView.ResetPosition();
	}
	
	private void CheckIsGetSuiPian(GC_Grab_Result_Msg msg) {
		// A full-bag conversion status short-circuits the scan: isGetSuiPian becomes true only for
		// FullMoneyConvertedToChip, and isGetSuiPianInCard stays false.
		if (msg.status == (int)EBigBagRspStatus.FullMoneyConvertedToChip || msg.status == (int)EBigBagRspStatus.FullChipConvertedToMoney) {
			isGetSuiPian = msg.status == (int)EBigBagRspStatus.FullMoneyConvertedToChip;
			isQDSuiPian = false;
		} else {
			if (msg.rewardsList != null && msg.rewardsList.Count > 0) {
				foreach (RewardsList ele in msg.rewardsList) {
					// Any reward list holding the target fragment sets both flags. Nothing in the
					// loop clears them again.
					if (OrnamentQiangDuoResultpanel.HasSPInRewardList(ele.rewardDataList)) {
						isGetSuiPian = true;
						isQDSuiPian = true;
					}
					if (OrnamentQiangDuoResultpanel.HasSPInCard(ele.cardId)) {
						isGetSuiPianInCard = true;
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Returns true only when the card's item type is 14 and its item id resolves to an ornament
	/// template whose id equals the current grab target.
	/// </summary>
	public static bool HasSPInCard(int cardId) {
		CardTemplateVO cardTempVo = CardTemplateVODataCenter.GetTemplateVO(cardId, true);
		if (cardTempVo != null && cardTempVo.itmeType == 14) {
			OrnamentsTemplateVO ornamentTempVo = OrnamentsTemplateVODataCenter.GetTemplateVO(cardTempVo.itmeID, true);
			if (ornamentTempVo != null && OrnamentDataCenter.curQiangDuoSPItemVO != null) {
				if (OrnamentDataCenter.curQiangDuoSPItemVO.ornamentsID == ornamentTempVo.ornamentsID) {
					return true;
				}
			}
		}
		return false;
	}
	
	/// <summary>
	/// Unlike HasSPInCard, this compares the reward id directly with the target's ornamentsID,
	/// without a template lookup.
	/// </summary>
	public static bool HasSPInRewardList(List<RewardData> rewardDataList) {
		foreach (RewardData ele in rewardDataList) {
			if (ele.rewardKind == 14) {
				if (OrnamentDataCenter.curQiangDuoSPItemVO != null) {
					if (OrnamentDataCenter.curQiangDuoSPItemVO.ornamentsID == ele.rewardId) {
						return true;
					}
				}
			}
		}
		return false;
	}
}
