/*
 * Schedules and cancels local notifications through a static call on an Android Java class, driven
 * by templates from notificationTemplateVODataCenter. Each public method picks the templates for
 * one feature: free recruit, free treasure, return reminders, sign-in, month card or growth fund.
 * Most of them first cancel earlier entries for the same ids, then pass a delay to one of the
 * private Notify overloads. Notify localizes the title and content and forwards the id, type,
 * round and delay to CallMethod. The shared eableNotification flag blocks scheduling at several
 * points but never blocks cancelling.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

public class NotificationManager {
    /// <summary>
    /// Template type values. In Notify, delays for type 1 are shifted out of the configured quiet
    /// hours.
    /// </summary>
    public const int NotificationTypeStrength = 1;
	public const int NotificationTypeEveryDay = 2;
	public const int NotificationTypeSignIn = 4;
	
	/// <summary>
	/// Created by GetInstance on its first call and returned on every later call.
	/// </summary>
	private static NotificationManager _notificationManager;
	
	bool eableNotification = true;
	/// <summary>
	/// One day in milliseconds: 1000 * 24 * 3600 = 86,400,000. It is added to a delay to push a
	/// notification to the following day.
	/// </summary>
	long OneDayTime = 1000 * 24 * 3600;
	public NotificationManager ()
	{
	}
	
	public bool EableNotification{
		get{ return eableNotification;}
		set{ eableNotification = value; }
	}
	
	public static NotificationManager GetInstance()
	{
		if(_notificationManager == null)
		{	
			_notificationManager = new NotificationManager();
		}
		return _notificationManager;
	}
	
    /// <summary>
    /// Takes a delay in ms from now and returns a delay in ms whose target avoids the window read
    /// from constant template 1. A target at or after the begin hour moves to the next day before
    /// being passed with the end hour to MUtils.ChangeTime. A target before the end hour goes
    /// through the same call on its own day.
    /// </summary>
    private long AvoidNightTime(long time)
	{
        DateTime now = DateTime.Now;
        DateTime temp = now.AddMilliseconds(time);
		if (temp.Hour >= constantTemplateVODataCenter.GetTemplateVO(1, true).notificationavoidbegintime) {
			temp = temp.AddDays(1);
			temp = MUtils.ChangeTime(temp, constantTemplateVODataCenter.GetTemplateVO(1, true).notificationavoidendtime, 0, 0, 0);
		} else if (temp.Hour < constantTemplateVODataCenter.GetTemplateVO(1, true).notificationavoidendtime) {
			temp = MUtils.ChangeTime(temp, constantTemplateVODataCenter.GetTemplateVO(1, true).notificationavoidendtime, 0, 0, 0);
		}
		// A tick is 100 ns, so dividing by 10000 gives milliseconds; an adjusted target 12 hours
		// after now returns 43,200,000.
		long ret = (temp.Ticks - now.Ticks) / 10000;
        return ret;
	}
	
	/// <summary>
	/// Schedules each template that is neither type 1 nor a check-in template (checkinnum &gt; 0),
	/// using its parameter as the delay. Those two groups are scheduled by the other Notify*
	/// methods.
	/// </summary>
	public void SetAutoNotify(){
		if (EableNotification == false){
			return;
		}
		foreach (notificationTemplateVO tmp in notificationTemplateVODataCenter.instance.array){
			if (tmp.type == 1 || tmp.checkinnum > 0){
				continue;
			}
			Notify(tmp);
		}
	}
	
	public void NoitfyStrength(long time){
		if (EableNotification == false){
			return;
		}
		notificationTemplateVO temp = notificationTemplateVODataCenter.GetTemplateVO(1, true);
		if (temp == null){
			return;
		}
		// Cancelling first makes repeated calls replace the pending template-1 notification
		// instead of adding a second one.
		CancelNotify(1);
		Notify(temp, time);
	}
	
	public void NotifyFreeRecruit(long time)
	{
		// This runs before the null and delay checks, so a delay of zero or less just clears any
		// pending reminder.
		CancelNotify(17);
		notificationTemplateVO temp = notificationTemplateVODataCenter.GetTemplateVO(17, true);
		if (temp == null){
			return;
		}
		if (time > 0)
		{
			Notify(temp, time);
		}
	}
	
	public void NotifyFreeTreasure()
	{
		CancelNotify(18);
		
		List<LotteryInfo> dataList = TreasureDataCenter.GetTreasureServerData().lotteryList;
		// Ends as the smallest positive freeCdTime: for cooldowns 0, 300 and 120 the value goes 0,
		// 300, 120. If none is positive, nothing is scheduled after the cancel.
		long times = 0;
		foreach(LotteryInfo item in dataList)
		{
			if (times <= 0)
			{
				times = (long)item.freeCdTime;
			}
			else if ((long)item.freeCdTime > 0 && times > (long)item.freeCdTime)
			{
				times = (long)item.freeCdTime;
			}
		}
		
		notificationTemplateVO temp = notificationTemplateVODataCenter.GetTemplateVO(18, true);
		if (temp == null){
			return;
		}
		if (times > 0)
		{
			Notify(temp, times);
		}
	}
	
	public void NotifyBack(){
		// Return reminders are set only while maxWave is below 301. Templates 6 and 7 use their
		// own parameter as the delay, and CancelNotifyBack removes them.
		if (RoleDataCenter.roleInfoData.roleWarBean.maxWave >= 301) {
			return;
		}
		if (notificationTemplateVODataCenter.instance == null) {
			return;
		}
		
		//back
		notificationTemplateVO template1 = notificationTemplateVODataCenter.GetTemplateVO(6, true);
		notificationTemplateVO template2 = notificationTemplateVODataCenter.GetTemplateVO(7, true);
		if (template1 != null) {
			Notify(template1, template1.parameter);
		}
		if (template2 != null) {
			Notify(template2, template2.parameter);
		}
	}
	
	/// <summary>
	/// Schedules at most one group of reminders, tried in order: the current sign-in entry, then
	/// the month card reward, then the online reward. Each step returns as soon as it finds
	/// matching templates.
	/// </summary>
	public void NotifySignIn () {
		List<SignInInfo> signInList = SignInLogic.signInDataList;
		if (signInList == null) {
			Debug.LogError("signIn list is null");
			return;
		}
		List<notificationTemplateVO> notificationTempList;
		List<notificationTemplateVO> signInNotificationTmplList = new List<notificationTemplateVO>();
		// Templates with checkinnum from 1 to 1000 belong here. All of them are cancelled up
		// front, so only the group chosen below stays scheduled.
		foreach (notificationTemplateVO notifyTmpl in notificationTemplateVODataCenter.instance.array) {
			if (notifyTmpl.checkinnum > 0 && notifyTmpl.checkinnum <= 1000) {
				signInNotificationTmplList.Add(notifyTmpl);
				CancelNotify(notifyTmpl.Id);
			}
		}
		foreach (SignInInfo signInInfo in signInList){
			// The scan stops at the first entry whose type is not 1.
			if (signInInfo.type != 1){
				break;
			}
			// Status 0 uses the template for the current progress; status 1 looks ahead to
			// progress + 1.
			if (signInInfo.status == 0){
				notificationTempList = GetNotificationTmplByCheckIn(signInInfo.progress, signInNotificationTmplList);
				foreach (notificationTemplateVO tmp in notificationTempList){
					if (tmp != null){
						Notify(tmp, tmp.parameter);
					}
				}
				if (notificationTempList.Count > 0){
					return;
				}
			}else if (signInInfo.status == 1) {
				notificationTempList = GetNotificationTmplByCheckIn(signInInfo.progress + 1, signInNotificationTmplList);
				foreach (notificationTemplateVO tmp in notificationTempList){
					if (tmp != null){
						// While the server hour is still before parameter / 3600 (hour 20 for a
						// parameter of 72000), OneDayTime is added to the delay.
						if (SystemDataCenter.GetServerDateTime().Hour < tmp.parameter / 3600){
							Notify(tmp, tmp.parameter + OneDayTime);
						} else {
							Notify(tmp, tmp.parameter);
						}
					}
				}
				if (notificationTempList.Count > 0){
					return;
				}
			}
		}
		
		//月卡提醒
		List<MonthCardInfo> monthCardList = ChargeDataCenter.GetMonthCardInfo();
		// Picks the card with a nonzero status and the most leftDays; on a tie the earlier card is
		// kept.
		MonthCardInfo targetMonthCardInfo = null;
		foreach (MonthCardInfo monthCardInfo in monthCardList) {
			if (monthCardInfo.status != 0) {//0无状态 1有效 2可领取
				if (targetMonthCardInfo == null) {
					targetMonthCardInfo = monthCardInfo;
				} else if (monthCardInfo.leftDays > targetMonthCardInfo.leftDays) {
					targetMonthCardInfo = monthCardInfo;
				}
			}
		}

		if (targetMonthCardInfo != null) {
			notificationTempList = GetNotificationTmplByCheckIn(100, signInNotificationTmplList);
			foreach (notificationTemplateVO tmp in notificationTempList){
				if (tmp != null){
					// count is leftDays capped at 2. Status 2 schedules days 1 to count and
					// returns. Status 1 schedules days 0 to count, so leftDays 5 gives offsets of
					// 0, 1 and 2 days.
					int count = targetMonthCardInfo.leftDays > 2 ? 2 : targetMonthCardInfo.leftDays;
					if (targetMonthCardInfo.status == 2) {
						for (int i = 0; i < count; i++){
							Notify(tmp, tmp.parameter + OneDayTime * (i + 1));
						}
						return;
					} else if (targetMonthCardInfo.status == 1) {
						for (int i = 0; i < count + 1; i++){
							Notify(tmp, tmp.parameter + OneDayTime * i);
						}
					}
				}
			}
			if (notificationTempList.Count > 0){
				return;
			}
		}

		//领取在线奖励
		notificationTempList = GetNotificationTmplByCheckIn(1000, signInNotificationTmplList);
		foreach (notificationTemplateVO tmp in notificationTempList){
			if (tmp != null){
				Notify(tmp, tmp.parameter);
			}
		}
	}
	
	/// <summary>
	/// Follows the same pattern for templates with checkinnum above 1000, all of which are
	/// cancelled first. Priority runs 1001 while a card with rechargeId 1 or 15 has status 0, then
	/// 1002 while GrowthFundDataCenter.IsActive is below 1, and otherwise 1003.
	/// </summary>
	public void NotifyMonthCardAndGrowthFund () {
		List<MonthCardInfo> monthCardList = ChargeDataCenter.GetMonthCardInfo();
		if (monthCardList == null) {
			Debug.LogError("monthCardList is null");
			return;
		}
		List<notificationTemplateVO> notificationTempList = new List<notificationTemplateVO>();
		foreach (notificationTemplateVO notifyTmpl in notificationTemplateVODataCenter.instance.array) {
			if (notifyTmpl.checkinnum > 1000) {
				notificationTempList.Add(notifyTmpl);
				CancelNotify(notifyTmpl.Id);
			}
		}
		foreach (MonthCardInfo monthCardInfo in monthCardList) {
			if (monthCardInfo.status == 0) {//0未启动, 1启动, 2可领取
				if (monthCardInfo.rechargeId == 1 || monthCardInfo.rechargeId == 15) {
					List<notificationTemplateVO> temp = GetNotificationTmplByCheckIn(1001, notificationTempList);
					foreach (notificationTemplateVO tmp in temp){
						Notify(tmp, tmp.parameter);
					}
					if (temp.Count > 0){
						return;
					}
				}
			}
		}
		if (GrowthFundDataCenter.IsActive < 1) {
			List<notificationTemplateVO> temp = GetNotificationTmplByCheckIn(1002, notificationTempList);
			foreach (notificationTemplateVO tmp in temp){
				Notify(tmp, tmp.parameter);
			}
			if (temp.Count > 0){
				return;
			}
		}
		List<notificationTemplateVO> temp2 = GetNotificationTmplByCheckIn(1003, notificationTempList);
		foreach (notificationTemplateVO tmp in temp2){
			Notify(tmp, tmp.parameter);
		}
		if (temp2.Count > 0){
			return;
		}
	}
	
	/// <summary>
	/// Returns a new list of the templates whose checkinnum equals checkInId, in source order. An
	/// empty list makes callers fall through to their next case.
	/// </summary>
	List<notificationTemplateVO> GetNotificationTmplByCheckIn(int checkInId, List<notificationTemplateVO> tmplList){
		List<notificationTemplateVO> temp = new List<notificationTemplateVO>();
		foreach (notificationTemplateVO notifyTmp in tmplList){
			if (checkInId == notifyTmp.checkinnum){
				temp.Add(notifyTmp);
			}
		}
		return temp;
	}
	
	public void CancelNotifyBack(){
		CancelNotify(6);
		CancelNotify(7);
	}
	
	/// <summary>
	/// Only type-1 templates get the quiet-hours shift. The single-argument overload passes
	/// parameter unchanged and never calls AvoidNightTime.
	/// </summary>
	void Notify(notificationTemplateVO notifyTmpl, long time){
		if (EableNotification == false){
			return;
		}
		if (notifyTmpl.type == NotificationTypeStrength){
			time = AvoidNightTime(time);
		}
		CallMethod("SetNotification", notifyTmpl.Id, StormLocalization.Get(notifyTmpl.titleid), StormLocalization.Get(notifyTmpl.contentid), notifyTmpl.type, notifyTmpl.round, time);
	}
	
	void Notify(notificationTemplateVO notifyTmpl){
		if (EableNotification == false){
			return;
		}
		CallMethod("SetNotification", notifyTmpl.Id, StormLocalization.Get(notifyTmpl.titleid), StormLocalization.Get(notifyTmpl.contentid), notifyTmpl.type, notifyTmpl.round, notifyTmpl.parameter);
	}
	
	/// <summary>
	/// Looks up the template so the native cancel gets the same id, localized title, content and
	/// type. An id with no template cancels nothing.
	/// </summary>
	public void CancelNotify(int id){
		notificationTemplateVO notifyTmpl = notificationTemplateVODataCenter.GetTemplateVO(id, true);
		if (notifyTmpl == null){
			return;
		}
		CallMethod("CancelNotifycation", notifyTmpl.Id, StormLocalization.Get(notifyTmpl.titleid), StormLocalization.Get(notifyTmpl.contentid), notifyTmpl.type);
	}
	
	public void CancelAllNotify(){
		if (notificationTemplateVODataCenter.instance == null) {
			return;
		}
		foreach (notificationTemplateVO notifyTmpl in notificationTemplateVODataCenter.instance.array) {
			CallMethod("CancelNotifycation", notifyTmpl.Id, StormLocalization.Get(notifyTmpl.titleid), StormLocalization.Get(notifyTmpl.contentid), notifyTmpl.type);
		}
	}
	
	/// <summary>
	/// The flag is checked only for SetNotification, so cancel calls still reach the Java side
	/// while notifications are disabled. args are passed in order to the static Java method named
	/// by funcname.
	/// </summary>
	private void CallMethod(string funcname,params object[] args) {
		if (EableNotification == false && funcname == "SetNotification") {
			return;
		}
		AndroidJavaClass obj = new AndroidJavaClass("com.dratavo.fblx.NotificationUtil");
        obj.CallStatic(funcname, args);
	}
}
