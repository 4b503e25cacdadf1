/*
 * Shows a read-only summary of a pet passed as the first open argument: its icon and battle value,
 * two property percentages from its template, and its five soul slots.
 */
using UnityEngine;
using Ixdavel.QSetting;
using FengBao_StaticData;


public class RoleGodBeastDetailPanel : UIPanelCtrlBase
{
	public BeastIconCtrl beastIcon;
	public UILabel attribute1Label;
	public UILabel attribute2Label;
	public BeastSoulIconCtrl[] soulList;
	
	protected override void _OnOpen (params object[] obj)
	{
		Pet petData = obj[0] as Pet;
		// With a missing or non-Pet argument nothing is filled, so widgets keep earlier values.
		if (petData == null)
				return;
		
		SacredTemplateVO templateVO = SacredTemplateVODataCenter.GetTemplateVO (petData.petid);
		if (templateVO != null) {
			beastIcon.SetIcon (templateVO.headIcon, templateVO.grade, templateVO.sacredNameID, templateVO.sacredLevel, petData.battlevalue);
			// Values are divided by 100 with at most one decimal, so 1250 shows "12.5%".
			attribute1Label.text = string.Format ("{0:0.#}%", templateVO.propertyValue1 / 100f);
			attribute2Label.text = string.Format ("{0:0.#}%", templateVO.propertyValue2 / 100f);
		}
		
		soulList [0].SetInfo (petData.flagid1);
		soulList [1].SetInfo (petData.flagid2);
		soulList [2].SetInfo (petData.flagid3);
		soulList [3].SetInfo (petData.flagid4);
		soulList [4].SetInfo (petData.flagid5);
	}
	
	public void OnClick ()
	{
		CloseClick ();
	}
}
