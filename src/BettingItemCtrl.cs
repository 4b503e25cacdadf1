/*
 * Grid cell for one Rolemammon betting record: it shows the local hour and minute of the record's
 * millisecond Unix timestamp and a localized message filled with the player's name and diamond
 * amount.
 */
using UnityEngine;

public class BettingItemCtrl : UISuperGridItemCtrl
{
	public UILabel labelTime;
	public UILabel labelReward;
	
	public override void SetInfo(UISuperGridItemInfo data)
	{
		//显示对应时间戳和购买玩家
		Rolemammon rolemammon =(Rolemammon)data.mDataBase; 
		System.DateTime dt_1970 =new System.DateTime(1970,1,1,0,0,0);
		// One millisecond is 10,000 ticks of 100 ns, so a time of 1000 adds 10,000,000 ticks,
		// which is one second after the epoch.
		long time = (long)dt_1970.Ticks + rolemammon.time * 10000;//毫秒时间戳转换为Ticks
		System.DateTime dt_2 = new System.DateTime(time);
		// The built DateTime has an unspecified kind, which ToLocalTime treats as UTC, so the time
		// shown is in the device's time zone.
		dt_2 = dt_2.ToLocalTime();
		labelTime.text = string.Format("{0:D2}:{1:D2}",dt_2.Hour,dt_2.Minute);

		labelReward.text = string.Format(StormLocalization.Get("Betting_PlayerBettingMsg"), rolemammon.name, rolemammon.diamond);
	}
}
