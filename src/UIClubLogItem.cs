/*
 * Fills one club log row. It formats the log time as a local date and time, then builds the
 * message from a template whose '#'-separated marker list says which parameters are localization
 * keys, and sizes the row to fit the labels.
 */
using System;
using UnityEngine;

public class UIClubLogItem : UISuperGridItemCtrl
{
	public UILabel timeLabel;
	public UILabel logLabel;
	public UILabel downTimeLabel;
	public UISprite bg;
	public override void SetInfo(UISuperGridItemInfo data)
	{
		LogInfoBean logInfo = data.mDataBase as LogInfoBean;
		TimeZone tz = TimeZone.CurrentTimeZone;
		// logTime is in Unix-epoch milliseconds: multiplying by 10000 gives 100 ns ticks, and the
		// added constant is the tick count of the Unix epoch.
		long ticks = logInfo.logTime * 10000 + 621355968000000000L;
		DateTime dt = new DateTime(ticks);
		DateTime resultDt = tz.ToLocalTime(dt); 
		timeLabel.text = string.Format(StormLocalization.Get("ClubLog_timeFormat"),resultDt.Month,resultDt.Day);
		downTimeLabel.text = string.Format("{0:00}:{1:00}",resultDt.Hour,resultDt.Minute);

		ClubLogTemplateVO clubLog = ClubLogTemplateVODataCenter.GetTemplateVO(logInfo.modelId);
		string[] markers = clubLog.marker.Split('#');
		if (markers.Length != logInfo.parameterList.Count) {
			Debug.LogError("logInfo.parameterList count != markers.Length "+"time "+logInfo.logTime+"model id "+logInfo.modelId);
			logLabel.text = StormLocalization.Get("club_log_item_error");
		} else {
			for (int i = 0; i < markers.Length; i++) {
				// Marker "1" marks a parameter that is itself a localization key; it is replaced
				// in place, so the bean's own list changes.
				if (markers[i].Equals("1")) {
					logInfo.parameterList[i] = StormLocalization.Get(logInfo.parameterList[i]);
				}
			}

			logLabel.text = string.Format(StormLocalization.Get(clubLog.contentID),logInfo.parameterList.ToArray());
		}
		var height =timeLabel.height+logLabel.height+25;
		cellHeight = height;
		bg.height = logLabel.height+10;
	}
}
