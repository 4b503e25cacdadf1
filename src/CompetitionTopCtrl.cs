/*
 * Shows one podium entry's name and club, or a localized waiting text and "-" when the slot has no
 * role. With a club name, the name label is rebuilt by SystemDataCenter.combineClubAndName from
 * the role name and clubFlag. A click opens the role's hero panel only when a role is set.
 */
using UnityEngine;

/// <summary>
/// 显示冠亚季军的头像
/// </summary>
public class CompetitionTopCtrl : MonoBehaviour {
	private const string WAITFORYOU = "waiting_for_you";

	public UILabel roleNameLabel;

	public UILabel clubNameLabel;

	private ContestRoleInfo roleData;

	public void SetData(ContestRoleInfo roleInfo)
	{
		roleData = roleInfo;
		if (roleData != null)
		{
			roleNameLabel.text = roleInfo.roleName;

			if (string.IsNullOrEmpty(roleInfo.clubName))
			{
				clubNameLabel.text = "-";
			}
			else
			{
				clubNameLabel.text = roleInfo.clubName;
				
				roleNameLabel.text = SystemDataCenter.combineClubAndName(roleInfo.roleName, roleInfo.clubFlag);
			}
		}
		else
		{
			roleNameLabel.text = StormLocalization.Get(WAITFORYOU);
			clubNameLabel.text = "-";
		}
	}

	void OnClick()
	{
		if (roleData != null)
		{
			UIPanelManagerMainCity.GetInstance().OpenPanel("RoleOwnHeroPanel", roleData);
		}
	}
}
