/*
 * Shows one contestant's portrait, name, power, level, VIP and match result. It keeps the role and
 * a battle record ID so clicks can open the role's hero panel or request a battle report. Each
 * optional widget is null-checked before use, so layouts that leave one unassigned still work.
 */
using UnityEngine;
using MsgPacket;

/// <summary>
/// 竞技人物信息显示
/// </summary>
public class CompetitionRoleCtrl : MonoBehaviour {

	public UIImageCtrl roleImage;
	public UISprite sprIconBg;
	public UILabel roleNameLabel;
	public UILabel rolePowerLabel;
	public UILabel roleLvLabel;
	/// <summary>
	/// 胜利标志
	/// </summary>
	public GameObject winMark;
	/// <summary>
	/// 失败标志
	/// </summary>
	public GameObject loseMark;
	/// <summary>
	/// 比赛结束的统一标志
	/// </summary>
	public GameObject endMark;

    /// <summary>
    /// VIP信息
    /// </summary>
	public UIVIPCtrl vipCtrl;

	/// <summary>
	/// 玩家信息
	/// </summary>
	private ContestRoleInfo myInfo;
	/// <summary>
	/// 战斗信息记录ID
	/// </summary>
	private long battleinfoid;


	/// <summary>
	/// winLose defaults to None and the battle record ID to 0; with 0, ClickView sends nothing.
	/// </summary>
	public void SetData(ContestRoleInfo info, int winLose = (int)CommonDefine.WinLoseType.None, long _battleinfoid = 0)
	{
		myInfo = info;
		battleinfoid = _battleinfoid;

		if (info != null)
		{
            roleImage.SetImage( info.image);
			
            if (roleLvLabel != null)
            {
                roleNameLabel.text = info.roleName;
                roleLvLabel.text = " LV." + info.roleLevel;
            }
            else
            {
                roleNameLabel.text = info.roleName + " LV." + info.roleLevel;
            }
			roleNameLabel.text = info.roleName;
			rolePowerLabel.text = info.battlevalue.ToString();
            if (sprIconBg)
            {
				// The background uses one sprite when winLose is 0 and the other for any other
				// value.
				sprIconBg.spriteName = winLose == 0 ? "BG_kuang_1" : "BG_kuang_5";
            }
            if (winMark != null)
            {
                winMark.SetActive((winLose == (int)CommonDefine.WinLoseType.Win));
            }

            if (loseMark != null)
            {
                loseMark.SetActive((winLose == (int)CommonDefine.WinLoseType.Lose));
            }
            if (endMark != null)
            {
                // endMark is shown for any result other than None, so it appears for both a win
                // and a loss.
                endMark.SetActive((winLose != (int)CommonDefine.WinLoseType.None));
            }
            if (vipCtrl != null)
            {
                vipCtrl.SetVIP(info.roleVip);
            }
		}
		else
		{
            // With no role, the portrait is set to a fixed image ID, the name and power labels are
            // emptied and all result marks are hidden.
            roleImage.SetImage(9017001);
            
			roleNameLabel.text = string.Empty;
			rolePowerLabel.text = string.Empty;
			if (sprIconBg)
			{
				sprIconBg.spriteName = "BG_kuang_5";
			}
            if (winMark != null)
            {
                winMark.SetActive(false);
            }
            if (loseMark != null)
            {
                loseMark.SetActive(false);
            }
            if (endMark != null)
            {
                endMark.SetActive(false);
            }
		}
	}


	/// <summary>
	/// 查看战斗记录
	/// </summary>
	public void ClickView()
	{
		// Only a positive record ID sends a request. CompetitionDataCenter.isInPvpRecordShow is
		// set before the request goes out.
		if (battleinfoid > 0)
		{
			CompetitionDataCenter.isInPvpRecordShow = true;
            PvpCGMessage.CG_PVP_Battle_Report(battleinfoid);
		}
	}

	/// <summary>
	/// 点击头像
	/// </summary>
	public void ClickInfo()
	{
		if (myInfo != null)
		{
			UIPanelManagerMainCity.GetInstance().OpenPanel("RoleOwnHeroPanel", myInfo);
		}
	}
}
