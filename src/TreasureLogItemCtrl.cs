/*
 * Fills one row of the rolling treasure log. SetData takes the LotteryBroadCastInfo at dataIndex
 * and looks up its message template, then formats the localized text with the role name and the
 * name of the item that the template's parameters refer to.
 */
using System.Collections.Generic;
using UnityEngine;

public class TreasureLogItemCtrl : UICirculationRollingListItemBase
{
	/// <summary>
	/// 跑马灯UI显示控件
	/// </summary>
	public UILabel labelTreasureLog;
	/// <summary>
	/// 与父物体的距离
	/// </summary>
	public int slotHeight;
	/// <summary>
	/// 每帧跑马灯移动的距离
	/// </summary>
	public float moveDistancePerFrame;

	public override void SetData( int dataIndex, object dataList )
	{
		List<LotteryBroadCastInfo> logDatalist = dataList as List<LotteryBroadCastInfo>;
		if( null == logDatalist )
		{
			Debug.LogError( "dataList is null" );
			return;
		}
		// A bad index or list type is logged, and the label keeps its old text.
		if( dataIndex < 0 || dataIndex >= logDatalist.Count)
		{
			Debug.LogError( "dataIndex is out of range" );
			return;
		}
		LotteryBroadCastInfo logData = logDatalist[dataIndex];
		//消息模板
		messageTemplateVO messageVO = messageTemplateVODataCenter.GetTemplateVO(logData.msgId, true);
		if( messageVO != null )
		{
            CommonItemInfoBundle commonItemInfoVO = MaterialOriginPanel.GetCommonItemInfo(messageVO.parameter2, messageVO.parameter1, true);
            labelTreasureLog.text = string.Format(StormLocalization.Get(messageVO.messageTriggerID), logData.roleName, commonItemInfoVO.myName);
		}
	}
}
