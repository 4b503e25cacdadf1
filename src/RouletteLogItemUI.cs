/*
 * Shows one roulette reward record in a grid row: the localized record text filled with the
 * player's name, the reward's name in its quality colour, and the reward count.
 */
using UnityEngine;

public class RouletteLogItemUI : UISuperGridItemCtrl {
	public UILabel lblName;

	public override void SetInfo (UISuperGridItemInfo data) 
	{
		TurnTableRewardData turnTableData = (TurnTableRewardData)data.mDataBase;
		if (turnTableData != null)
		{
			string name = null;

			// Without item info, the reward id is shown instead.
			CommonItemInfoBundle bundle = MaterialOriginPanel.GetCommonItemInfo(turnTableData.rewardKind, turnTableData.rewardId, false);
				if (bundle != null) {
					name = MUtils.GetItemQualityColor(bundle.grade) + bundle.myName + "[-]";
				} else {
					name = turnTableData.rewardId.ToString();
				}

				lblName.text = string.Format(
					"[fff3d6]" + StormLocalization.Get("Roulette_Record") + "[-]",
					turnTableData.humanName,
					name,
					turnTableData.rewardCount);
		}
	}


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
