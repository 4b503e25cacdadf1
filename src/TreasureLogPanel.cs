using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 宝藏界面的跑马灯控制类
/// </summary>
public class TreasureLogPanel : MonoBehaviour
{
	/// <summary>
	/// 宝藏日志列表
	/// </summary>
	public UICirculationRollingList treasureLogItemList;
	/// <summary>
	/// 数据源
	/// </summary>
	private List<LotteryBroadCastInfo> treasureLogDataList = new List<LotteryBroadCastInfo>( 10 );

	/// <summary>
	/// 显示抽奖日志信息
	/// </summary>
	/// <param name="treasurelog"></param>
	public void ShowTreasureLogList( List<LotteryBroadCastInfo> treasurelog )
	{
		// A null or empty log stops the scroll and leaves the panel hidden.
		if( null == treasurelog ||
		   treasurelog.Count == 0 )
		{
			gameObject.SetActive( false );
			treasureLogItemList.Stop();
			return;
		}

		if( null == treasurelog )
		{
			// A null input is replaced with an empty list so SetList gets a count of zero and no
			// null.
			treasurelog = new List<LotteryBroadCastInfo>();
		}
		treasureLogDataList = treasurelog;
		treasureLogItemList.SetList( treasureLogDataList.Count, treasureLogDataList );
		gameObject.SetActive( true );
	}
}
