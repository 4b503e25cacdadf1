/*
 * Fills a small soul icon from the flag template for soulID: picture, quality background, level
 * and attribute bonus. An unknown ID leaves the icon unchanged.
 */
using UnityEngine;

public class BeastSoulIconCtrl : MonoBehaviour
{
	public UIImageCtrl iconImage;
	public UISprite iconBg;
	public UILabel starLabel;
	public UILabel attributeLabel;
	public UILabel attributeTitle;

	public void SetInfo(int soulID)
	{
		FlagTemplateVO temp = FlagTemplateVODataCenter.GetTemplateVO(soulID);
		if (temp == null)
		{
			return;
		}

		iconImage.SetImage(temp.picture);
		iconBg.spriteName = MUtils.GetQualityBgName(temp.grade);

		starLabel.text = temp.flagLv.ToString();

		attributeTitle.text =  GodBeastDataCenter.GetAttributeName(temp.effectType) + "：";
		// A stored 250 shows as 2.5%.
		attributeLabel.text = string.Format("{0:0.#}%", temp.effectValue / 100f); 
	}
}
