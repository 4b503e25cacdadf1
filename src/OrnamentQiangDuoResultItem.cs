/*
 * Shows one grab result row: exp, money, a fragment message, and an optional card prize icon.
 * SetContent first resets the row through InitUI, so a reward type that is missing shows "0" or
 * empty instead of stale text.
 */
using UnityEngine;

public class OrnamentQiangDuoResultItem : MonoBehaviour {
	public UILabel labelExp;
	public UILabel labelMoney;
	public UILabel labelGetSuiPian;
	public UIIconCtrl awardIcon;
	
	public void SetContent(RewardsList hookRewardInfo) {
		InitUI();
		foreach (RewardData ele in hookRewardInfo.rewardDataList) {
			switch ((EItemType)ele.rewardKind) {
			case EItemType.PlayerExp:
				// Matching entries are assigned, not summed, so if several appear, the last one in
				// the list wins.
				labelExp.text = ele.rewardCount.ToString();
				break;
			case EItemType.Gold:
			// Gold and Diamond share one label, so whichever comes later overwrites the other.
			case EItemType.Diamond:
				labelMoney.text = ele.rewardCount.ToString();
				break;
			case EItemType.ornaments:
				OrnamentsTemplateVO ornament = OrnamentsTemplateVODataCenter.GetTemplateVO(ele.rewardId, true);
				labelGetSuiPian.text = string.Format(StormLocalization.Get("Ornament_Get_Suipian"), string.Format("{0}{1}[-]", MUtils.GetHeroQualityColor(ornament.grade), StormLocalization.Get(ornament.nameID)));
				break;
			default:
				break;
			}
		}
		// A cardId of 0 means there is no card prize. The icon also stays hidden, as set by
		// InitUI, when no template is found for the id.
		if (hookRewardInfo.cardId != 0) {
			CardTemplateVO cardTempVo = CardTemplateVODataCenter.GetTemplateVO(hookRewardInfo.cardId, true);
			if (cardTempVo != null) {
				awardIcon.gameObject.SetActive(true);
				RewardData reward = new RewardData();
				reward.rewardCount = cardTempVo.itmeNum;
				reward.rewardId = cardTempVo.itmeID;
				reward.rewardKind = cardTempVo.itmeType;
				CommonItemInfoBundle commItemBundle = MaterialOriginPanel.GetCommonItemInfo(reward.rewardKind, reward.rewardId, false);
				commItemBundle.ownCount = reward.rewardCount;
				awardIcon.SetInfoWithJudge(commItemBundle);
			}
		}
	}
	
	private void InitUI() {
		labelExp.text = "0";
		labelGetSuiPian.text = string.Empty;
		labelMoney.text = "0";
		awardIcon.gameObject.SetActive(false);
	}
}
