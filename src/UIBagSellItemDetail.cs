/*
 * Fills one sell-grid cell from its data object, choosing a branch by the object's runtime type
 * name. Equipment shows its level, price and graded name. Items and fragments hide the level and
 * show the unit sell value times the count. Null data or an unknown type leaves the labels
 * unchanged.
 */
using System.Collections.Generic;

public class UIBagSellItemDetail:UISuperGridItemCtrl
{
	public object bagSlotInfo;
	public UIIconCtrl iconCtrl;
	public UILabel level;
	public UILabel money;
	public UILabel nameLabel;
	public UISprite selectSpr;

	private static Dictionary<string, int> typeParamDict;

	public override void SetInfo(UISuperGridItemInfo data)
	{
		this.bagSlotInfo = data.mDataBase;
		if (this.bagSlotInfo != null)
		{
			// ToString on a Type gives its full name, so these cases match only types declared
			// without a namespace.
			string tTypeName = this.bagSlotInfo.GetType().ToString();
			switch (tTypeName)
			{
			case "EquipDataInfo":
				{
					EquipDataInfo tEquipInfo = this.bagSlotInfo as EquipDataInfo;
					this.iconCtrl.SetEquipWithOutName(tEquipInfo);
					this.level.gameObject.SetActive(true);
					this.level.text = "LV." + tEquipInfo.equipBagInfo.lv;
					this.money.text = MUtils.FormatNumber(tEquipInfo.equipBagInfo.price);
					// The name gets a quality colour prefix and is closed with the NGUI colour end
					// tag [-].
					this.nameLabel.text = MUtils.GetHeroQualityColor(tEquipInfo.equipTemplateVO.grade) + StormLocalization.Get(tEquipInfo.equipTemplateVO.nameID) + "[-]";

				}
				break;
			case "ItemDataInfo":
				{
					ItemDataInfo tItemInfo = this.bagSlotInfo as ItemDataInfo;
					this.iconCtrl.SetItemWithOutName(tItemInfo);
					this.level.gameObject.SetActive(false);
					// For example, a recycling price of 50 with a count of 4 gives 200 before
					// formatting.
					this.money.text = MUtils.FormatNumber(tItemInfo.itemTemplateVO.recyclingPrice * tItemInfo.itemBagInfo.count);
					this.nameLabel.text = MUtils.GetHeroQualityColor(tItemInfo.itemTemplateVO.trait) + StormLocalization.Get(tItemInfo.itemTemplateVO.nameID) + "[-]";
				}
				break;
			case "FragmentDataInfo":
				{
					FragmentDataInfo tFragmentInfo = this.bagSlotInfo as FragmentDataInfo;
					this.iconCtrl.SetFragmentWithOutName(tFragmentInfo);
					this.level.gameObject.SetActive(false);
					this.money.text = MUtils.FormatNumber(tFragmentInfo.fragmentTemplateVO.sell * tFragmentInfo.fragmentBagInfo.count);
					this.nameLabel.text = MUtils.GetHeroQualityColor(tFragmentInfo.fragmentTemplateVO.grade) + StormLocalization.Get(tFragmentInfo.fragmentTemplateVO.nameID) + "[-]";

				}
				break;
			default:
				break;
			}
		}
	}
}
