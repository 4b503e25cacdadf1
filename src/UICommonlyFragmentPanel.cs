/*
 * Converts universal fragments into a specific hero's fragments. SetData stores the hero material
 * reward and fills both icons. While the panel is open, slot-item updates refresh the
 * universal-fragment icon and hero-debris updates refresh the hero icon, both from the stored
 * reward. The buttons request a conversion of one, or of up to ten.
 */
using UnityEngine;



public class UICommonlyFragmentPanel : UIPanelCtrlBase
{
	public UILabel titleLabel;
	public UIIconCtrl commonlyFragmentItemCtrl;
	public UIIconCtrl heroFragment;
	public UILabel exchangeTenLabel;

	/// <summary>
	/// Universal fragments owned as of the last refresh; both exchange buttons decide on this
	/// value.
	/// </summary>
	int commonItemOwnNum;

	RewardData materialHeroData;

	protected override  void _OnOpen(params object[] obj) 
	{
		base._OnOpen(obj);
		// Both callbacks are removed in _OnClose, so a closed panel stops refreshing.
		DynamicDataCenter.RequestData(EmDataType.ITEM_IN_SLOT,itemDataUpdate,true);
		DynamicDataCenter.RequestData(EmDataType.HERO_DEBRIS_DATA_LIST, HeroDebrisUpdate, true);
	}
	protected override void _OnClose()
	{
		base._OnClose();
		DynamicDataCenter.RemoveCallBack(EmDataType.ITEM_IN_SLOT, itemDataUpdate);
		DynamicDataCenter.RemoveCallBack(EmDataType.HERO_DEBRIS_DATA_LIST, HeroDebrisUpdate);
	}

	public void itemDataUpdate(params object[] paras)
	{
		updateCommonlyFragmentItem(materialHeroData);
	}
	public void HeroDebrisUpdate(params object[] paras)
	{
		UpdateHeroMeterail(materialHeroData);
	}
	public void SetData(RewardData materialHero)
	{
		materialHeroData = materialHero;
		updateCommonlyFragmentItem(materialHero);
		UpdateHeroMeterail(materialHero);
	}

	void updateCommonlyFragmentItem(RewardData materialHero)
	{
        if (materialHero == null)
        {
            return;
        }
		// rewardId / 100 gives the hero template ID; for example, 123405 maps to 1234.
		HeroTemplateVO template = HeroTemplateVODataCenter.GetTemplateVO(materialHero.rewardId / 100);
		if (template == null)
		{
			return; 
		}
		int fragmentID = 0;
		string name = string.Empty;
		// Picks the universal fragment matching the hero's grade and reincarnation. There is no
		// break, so when several match, the last one in the array wins.
		foreach (var temp in UniversalFragmentTemplateVODataCenter.instance.array)
		{
			if (temp.grade == template.grade && temp.isGold == template.reincarnation)
			{
				fragmentID = temp.universalFragmentID;
				name = temp.explainID;
			}
		}
		titleLabel.text = StormLocalization.Get(name);
		CommonItemInfoBundle commonItemBundle = MaterialOriginPanel.GetCommonItemInfo(8, fragmentID);

		commonlyFragmentItemCtrl.SetInfo(commonItemBundle.myName, commonItemBundle.ownCount, commonItemBundle.iconID, commonItemBundle.grade,
		                           commonItemBundle.heroLevelIconID, null, commonItemBundle.isGoldPurpleHero,
		                           commonItemBundle.isHeroFragment);

		commonlyFragmentItemCtrl.lblNumber.text = string.Format(StormLocalization.Get("commonly_fragment_itemnum"), commonItemBundle.ownCount);
		commonItemOwnNum = (int)commonItemBundle.ownCount;
		// Owning 2 to 9 shows that count, matching what OnExchangeTenClick sends; 0, 1, or 10 and
		// above show 10.
		if (commonItemOwnNum > 1 && commonItemOwnNum < 10)
		{
			exchangeTenLabel.text = string.Format(StormLocalization.Get("commonly_fragment_exchange_ten"), commonItemOwnNum);
		}
		else
		{
			exchangeTenLabel.text = string.Format(StormLocalization.Get("commonly_fragment_exchange_ten"), 10);
		}
    }

	private void UpdateHeroMeterail(RewardData materialHero)
	{
		if (materialHero == null)
		{
			return;
		}

		// Here rewardCount is the required number and info.ownCount the owned one. The label is
		// green when the owned count meets the requirement and red otherwise; for example, owning
		// 30 of 50 needed shows red 30/50.
		int ownCount = materialHero.rewardCount;

		CommonItemInfoBundle info = MaterialOriginPanel.GetCommonItemInfo(materialHero.rewardKind, materialHero.rewardId, true);
		info.myName = MUtils.GetHeroQualityColor(info.grade) + info.myName + "[-]";
		
		string allNum = null;
		
		if (ownCount <= info.ownCount)
		{
			allNum = string.Format("[5eff19]{0}/{1}[-]", MUtils.FormatNumber(info.ownCount), MUtils.FormatNumber(ownCount));
		}
		else
		{
			allNum = string.Format("[ff1f00]{0}/{1}[-]", MUtils.FormatNumber(info.ownCount), MUtils.FormatNumber(ownCount));
		}
		
		object[] para = new object[] { materialHero.rewardId, materialHero.rewardKind };
		heroFragment.SetInfo(info.myName, 0, info.iconID, info.grade, info.heroLevelIconID, para, info.isGoldPurpleHero, info.isHeroFragment);
		heroFragment.lblNumber.text = string.Format(StormLocalization.Get("commonly_fragment_heronum"), allNum);

	}

	public void OnExchangeOnceClick()
	{
		if (commonItemOwnNum > 0)
		{
			// Converts 1 for the hero ID rewardId / 100, so it needs SetData to have stored the
			// reward first.
			HeronewCGMessage.CG_Convert_HeroFragment(1, materialHeroData.rewardId / 100);
		}
		else
		{
			UIPopTipsManager.PopText(StormLocalization.Get("commonly_fragment_item_less"));
		}
	}

	public void OnExchangeTenClick()
	{
		// With exactly one fragment, this button pops the shortage tip instead of converting. With
		// 2 to 9 it converts all owned fragments, and with 10 or more it converts 10.
		if (commonItemOwnNum > 1 && commonItemOwnNum < 10)
		{
			HeronewCGMessage.CG_Convert_HeroFragment(commonItemOwnNum, materialHeroData.rewardId / 100);
		}
		else if (commonItemOwnNum >= 10)
		{
			HeronewCGMessage.CG_Convert_HeroFragment(10, materialHeroData.rewardId / 100);
		}
		else
		{
			UIPopTipsManager.PopText(StormLocalization.Get("commonly_fragment_item_less"));
		}
	}
}
