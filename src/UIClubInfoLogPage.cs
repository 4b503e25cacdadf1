/*
 * Shows the club log in a grid, newest first. It subscribes to CLUB_LOG_INFO on open and
 * unsubscribes on close.
 */
using UnityEngine;

public class UIClubInfoLogPage : MonoBehaviour {
    public UISuperGrid logGrid;
    public GameObject logPerfab;

    public void OpenThisPanel() {
        this.gameObject.SetActive(true);
        DynamicDataCenter.RequestData(EmDataType.CLUB_LOG_INFO,UpdateClubLogInfo);
    }

    public void CloseThisPanel() {
        DynamicDataCenter.RemoveCallBack(EmDataType.CLUB_LOG_INFO, UpdateClubLogInfo);
        this.gameObject.SetActive(false);
    }

    private void UpdateClubLogInfo(params object[] paras)
    {
        // This sorts ClubDataCenter.logInfo in place, so the shared list stays in this order.
        ClubDataCenter.logInfo.Sort(SortLogInfo);
        logGrid.SetInfoList<LogInfoBean>(ClubDataCenter.logInfo, logPerfab, true);
    }

    private static int SortLogInfo(LogInfoBean logA, LogInfoBean logB)
    {
        // The negation reverses CompareTo, which puts a larger logTime first.
        return -logA.logTime.CompareTo(logB.logTime);
    }
}
