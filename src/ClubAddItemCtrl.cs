/*
 * Draws one row of the club-join list from the ClubInfoBean carried in the grid item data: rank
 * badge or number, name, level, member count, join conditions, and which action button or status
 * marker is visible. Clicking the row forwards this control by SendMessage to the handler object
 * and method set on the grid. The join or apply button sends a join request with the stored club
 * id.
 */
using UnityEngine;
using com.belsara.fengbao.message;

public class ClubAddItemCtrl : UISuperGridItemCtrl
{
	public UIImageCtrl imgRankBg;
	public UIImageCtrl imgRankIcon;
	public UILabel lblRank;
	public UILabel lblName;
	public UILabel lblLevel;
	public UIVIPCtrl vipCtrl;
	public UILabel lblMemberCount;
	public UILabel lblLimitLev;
	public UILabel lblLimitInfo;

	public GameObject objStatus;          // 工会状态,满员、稍候
	public GameObject objAlreadyApply;    // 已申请
	public UIButton btnJoin;              // 加入按钮
	public UIButton btnApply;             // 申请按钮

    /// <summary>
    /// Set in SetInfo. It is read later by the panel's row-click handler and by
    /// OnApplyOrJoinBtnClicked.
    /// </summary>
    [HideInInspector]
    public ClubInfoBean clubInfo;         // 公会简要信息

	public override void SetInfo(UISuperGridItemInfo data)
	{
		clubInfo = (ClubInfoBean)data.mDataBase;

		// Any rank of 3 or less shows an image badge, with the rank used as the index into
		// CommonDefine's badge arrays. Higher ranks show plain text.
		if (clubInfo.rank <= 3) {
			lblRank.gameObject.SetActive (false);
			imgRankBg.gameObject.SetActive (true);
			imgRankBg.SetImage (CommonDefine.RankingNum [clubInfo.rank]);
            imgRankIcon.SetImage(CommonDefine.RankingNumIcon[clubInfo.rank]);
		} else {
			lblRank.gameObject.SetActive (true);
			imgRankBg.gameObject.SetActive (false);
			lblRank.text = clubInfo.rank.ToString ();
		}

		lblRank.text = clubInfo.rank.ToString ();
		lblName.text = clubInfo.clubName;
		lblLevel.text = string.Format ("Lv.{0}", clubInfo.lv);
		lblMemberCount.text = string.Format ("{0}/{1}", clubInfo.memberNum, clubInfo.maxMemberNum);
		// A club whose member count equals its maximum is drawn in the insufficient colour.
		lblMemberCount.color = clubInfo.memberNum == clubInfo.maxMemberNum ? CommonDefine.insufficientColor : CommonDefine.sufficientColor;
		lblLimitLev.gameObject.SetActive (clubInfo.clubLimitJoinBean.limitCond != 3);
        lblLimitLev.text = string.Format(StormLocalization.Get("Level{0}"), clubInfo.clubLimitJoinBean.limitLv);
		vipCtrl.SetVIP (clubInfo.clubLimitJoinBean.limitVip);

		// Under AUDIT only the apply button can show, and under FREE only the join button. In both
		// cases the button needs the club to be below capacity and isApply to be 0. FORBIDDEN
		// hides both buttons. Any other value leaves the text and buttons as the previous data set
		// them.
		switch (clubInfo.clubLimitJoinBean.limitCond) {
		case CommonDefine.ClubLimitType.AUDIT:
			lblLimitInfo.text = StormLocalization.Get ("NEED_APPLY");
			btnJoin.gameObject.SetActive (false);
			btnApply.gameObject.SetActive (clubInfo.memberNum != clubInfo.maxMemberNum && clubInfo.isApply == 0);
			break;
		case CommonDefine.ClubLimitType.FREE:
			lblLimitInfo.text = StormLocalization.Get ("ALLOW_ANYONE_ENTER");
			btnJoin.gameObject.SetActive (clubInfo.memberNum != clubInfo.maxMemberNum && clubInfo.isApply == 0);
			btnApply.gameObject.SetActive (false);
			break;
		case CommonDefine.ClubLimitType.FORBIDDEN:
			lblLimitInfo.text = StormLocalization.Get ("FORBIDDEN_ANYONE_ENTER");
			btnJoin.gameObject.SetActive (false);
			btnApply.gameObject.SetActive (false);
			break;
		}

		// Both markers are cleared first. A full club then shows the status marker, which takes
		// precedence over isApply == 1.
		objStatus.SetActive (false);
		objAlreadyApply.SetActive (false);
		if (clubInfo.memberNum == clubInfo.maxMemberNum) {
			objStatus.SetActive (true);
		} else {
			if (clubInfo.isApply == 1) {
				objAlreadyApply.SetActive (true);
			}
		}
	}

    public override void OnClick()
    {
        // Passes this control itself, so the receiver can read clubInfo from it.
        if (handleObject != null && clickFunctionName != null)
        {
            handleObject.SendMessage(clickFunctionName, this, SendMessageOptions.DontRequireReceiver);
        }
    }

	public void OnApplyOrJoinBtnClicked()
	{
		if (clubInfo != null)
		{
			ClubCGMessage.CG_Join_Club(clubInfo.id);
		}
	}
}
