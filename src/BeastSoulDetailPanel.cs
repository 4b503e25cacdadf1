/*
 * Shows details for the soul flag template whose ID is the first open argument: its coloured name
 * and icon, its attribute bonus and its description. A click closes the panel.
 */
using UnityEngine;

public class BeastSoulDetailPanel : UIPanelCtrlBase 
{

	public UIIconCtrl iconCtrl;
	public UILabel attributeLabel;
	public UILabel descLabel;

	protected override void _OnOpen (params object[] obj)
	{
		int templateId = (int)obj[0];
		FlagTemplateVO flagTempVo = FlagTemplateVODataCenter.GetTemplateVO (templateId);
		
		if (flagTempVo == null)
			return;
		
		string colorName = string.Format ("{0}{1}[-]", MUtils.GetItemQualityColor (flagTempVo.grade), StormLocalization.Get (flagTempVo.flagNameID));
		iconCtrl.SetInfo(colorName, 0, flagTempVo.picture, flagTempVo.grade, 0, null, false, false, flagTempVo.flagLv);
		
		// A stored 1250 divides to 12.5 and shows as 12.5%; the 0.# format keeps at most one
		// decimal.
		attributeLabel.text = string.Format("{0}：{1:0.#}%",GodBeastDataCenter.GetAttributeName(flagTempVo.effectType), flagTempVo.effectValue / 100f);

		descLabel.text = StormLocalization.Get (flagTempVo.flagInfoID);
	}

	public void OnClick()
	{
		CloseClick();
	}
}
