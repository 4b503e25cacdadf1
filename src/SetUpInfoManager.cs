/*
 * Supplies three address strings, falling back to text from StormLocalization.Get while no value
 * has been fetched. RequestSetupInfo starts a coroutine, only while any of the three is empty,
 * that requests a config script on the login server with the branch number and a hash. A success
 * reply with exactly four '|'-separated fields stores fields 1 to 3. Callers reach the component
 * through the static instance set in Awake.
 */
using System;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SetUpInfoManager : MonoBehaviour
{
    string qqAddress;
    string bbsAddress;
    string bugReportAddress;

    private static SetUpInfoManager instance;

    #region 对外接口

    public static SetUpInfoManager GetInstance() 
    {
        return instance;
    }
    public string GetQQAddress() 
    {
        // A null or empty field falls back to the localized text, which is the case until a
        // request succeeds.
        if (string.IsNullOrEmpty(qqAddress))
        {
            return StormLocalization.Get("setting_info_qq_address");
        }
        return qqAddress;
    }
    public string GetBBSAddress() 
    {
        if (string.IsNullOrEmpty(bbsAddress))
        {
            return StormLocalization.Get("setting_info_bbs_address");
        }
        return bbsAddress;
    }

    public string GetBugReportAddress()
    {
        if (string.IsNullOrEmpty(bugReportAddress))
        {
            return StormLocalization.Get("setting_info_bug_report_address");
        }
        return bugReportAddress;
    }



    #endregion

    void Awake()
    {
        instance = this;
    }

    public void RequestSetupInfo()
    {
        // A failed or rejected request leaves the fields empty, so a later call asks again. Once
        // all three are set, calls do nothing.
        if (string.IsNullOrEmpty(qqAddress) || string.IsNullOrEmpty(bbsAddress) || string.IsNullOrEmpty(bugReportAddress))
        {
            StartCoroutine(RequestInfo());
        }
    }

    IEnumerator RequestInfo()
    {
        string clientBatch = DownloadManager.setting.branchNumber;
        // Hash of the branch number joined with a fixed suffix, from MUtils.Get16Md5Str,
        // uppercased before being sent as safeMd5.
        string md5Str = MUtils.Get16Md5Str(clientBatch + "YOUR_REQUEST_SIGN_KEY").ToUpper();
        StringBuilder strbld = new StringBuilder();
        strbld.Append(DownloadManager.loginServerInfo);
        strbld.Append("clientConfigEx.py");
        strbld.Append("?");
        // The query reads clientConfigEx.py?clientBatch=<branch>&gameCode=1&safeMd5=<hash>, and
        // the script name is appended to loginServerInfo with no separator added.
        strbld.AppendFormat("{0}={1}&", "clientBatch", clientBatch);
        strbld.AppendFormat("{0}={1}&", "gameCode", 1);
        strbld.AppendFormat("{0}={1}", "safeMd5", md5Str);
        Debug.Log("set info Request:" + strbld.ToString());
        WWW www = new WWW(strbld.ToString());
        yield return www;
        EmClientSettingInfoReturnCode errCode;
        if (www.error != null)
        {
            Debug.LogError("request set info error,error is:" + www.error);
        }
        else
        {
            Debug.Log("request set info ok:" + www.text);
            string[] returns = www.text.Split('|');
            // int.Parse throws on a non-numeric first field, which ends the coroutine without
            // storing anything.
            errCode = (EmClientSettingInfoReturnCode)int.Parse(returns[0]);
            // Codes other than the two success values are ignored without a log.
            switch (errCode)
            {
                case EmClientSettingInfoReturnCode.CLIENTCONFIG_SUCC:
                case EmClientSettingInfoReturnCode.CLIENTCONFIGEX_SUCC:
                    // A reply of <code>|a|b|c splits into four parts. A '|' inside any value
                    // changes the count, which is logged, and nothing is stored.
                    if (returns.Length == 4)
                    {
                        qqAddress = returns[1];
                        bbsAddress = returns[2];
                        bugReportAddress = returns[3];
                    }
                    else
                    {
                        Debug.LogError("param num error " + returns.Length + " " + www.text);
                    }
                    break;
            }
        }
    }
}
