/*
 * Renders one entry of other players' mine log: its time and a message naming the actor, event,
 * area, tab and mine. An entry whose mine has no template hides itself.
 */
using UnityEngine;

public class GrabMineMessageOtherItem : UISuperGridItemCtrl
{
	public UILabel lblTime;

	public UILabel lblContent;

	private MineLogData otherLogDataBean;

	public override void SetInfo(UISuperGridItemInfo data)
	{
		this.otherLogDataBean = (MineLogData)data.mDataBase;
		mineTemplateVO templateVO = mineTemplateVODataCenter.GetTemplateVO(this.otherLogDataBean.mineId, true);
		if (templateVO == null)
		{
			base.gameObject.SetActive(false);
			return;
		}
		this.lblTime.text = MUtils.GetTimeDesc(this.otherLogDataBean.createTime);
		// areaid is 1-based, so area 1 reads MineAreaNameList[0].
		this.lblContent.text = string.Format(StormLocalization.Get("GrabMain_Mail_OtherMsg"), new object[]
		{
			this.otherLogDataBean.handelName,
			this.otherLogDataBean.eventName,
			GrabMineDataCenter.MineAreaNameList[templateVO.areaid - 1],
			templateVO.tab,
			StormLocalization.Get(templateVO.name)
		});
	}
}
