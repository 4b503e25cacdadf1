/*
 * Handles IGAWorks SDK results delivered as one JSON string. OnIGAWorksSdkCallback parses the
 * string and routes it by callbackType to one handler per event. Every handler logs its code and
 * message, but only the SetUserId handler changes state: it sets IGAWorksGameSdk.isInited when the
 * code is SUCCESS (1). The other six handlers act on nothing and only log on failure. Callback
 * types without a case, such as Buy, are dropped.
 */
using System.Collections.Generic;
using LitJson;
using UnityEngine;

public class IGAWorksCallbackMessage : MonoBehaviour
{
    //游戏回调状态码,用于判断服务器错误码对应的信息
    private static Dictionary<string, int> collectionDic = new Dictionary<string, int>()
	{
		{"507", 507}
	};

    private void log(string msg)
    {
        print(msg);
    }

    //接收UC SDK返回结果
    public void OnIGAWorksSdkCallback(string jsonstr)
    {
        log("UCCallbackMessage - OnIGAWorksSdkCallback message: jsonstr=" + jsonstr);

        // Expects callbackType as a string, code as an int and data as a string. LitJson throws on
        // a missing key or a mismatched type, so a malformed message never reaches a handler.
        JsonData jsonData = JsonMapper.ToObject(jsonstr);

        string callbackType = (string)jsonData["callbackType"];
        int code = (int)jsonData["code"];
        var data = jsonData["data"];
        // Case strings must match the CALLBACKTYPE_ constants' values; any mismatch silently falls
        // through to default.
        switch (callbackType)
        {
            case "SetUserId":
                OnLiveSetUserIdCallback(code, (string)data);
                break;
            case "LiveOpsInitPush":
                OnLiveOpsInitPushResultCallback(code, (string)data);
                break;
            case "LiveOpsPopupShowPopups":
                OnLiveOpsPopupShowPopupsResultCallback(code, (string)data);
                break;
            case "LiveOpsPopupDestroyPopup":
                doLiveOpsPopupDestroyPopupCallback(code, (string)data);
                break;
            case "LiveOpsPopupDestroyAllPopups":
                OnLiveOpsPopupDestroyAllPopupsCallback(code, (string)data);
                break;
            case "onCancelPopupBtnClick":
                OnLiveCancelPopupBtnClickCallback(code, (string)data);
                break;
            case "onPopupClick":
                OnLivePopupClickCallback(code, (string)data);
                break;
            default:

                break;
        }
    }

    /// <summary>
    /// A SetUserId success is what marks the SDK as initialized; no other callback here does.
    /// </summary>
    private void OnLiveSetUserIdCallback(int code, string msg)
    {
        log(string.Format("IGAWorksCallbackMessage - OnLiveSetUserIdCallback: code={0}, msg={1}", code, msg));

        if (code == IGAWorksStatusCode.SUCCESS)
        {
            IGAWorksGameSdk.isInited = true;
        }
        else
        {
            log(string.Format("Failed initing IGAWorks game sdk, code={0}, msg={1}", code, msg));
        }
    }

    /// <summary>
    /// Success is a no-op. The failure text reuses the init wording, so read the preceding log line
    /// to see which handler actually failed.
    /// </summary>
    private void OnLiveOpsInitPushResultCallback(int code, string msg)
    {
        log(string.Format("IGAWorksCallbackMessage - OnLiveOpsInitPushResultCallback: code={0}, msg={1}", code, msg));

        if (code == IGAWorksStatusCode.SUCCESS)
        {
        }
        else
        {
            log(string.Format("Failed initing IGAWorks game sdk, code={0}, msg={1}", code, msg));
        }
    }

    /// <summary>
    /// Follows the same shape: a failure here is also logged as an init failure.
    /// </summary>
    private void OnLiveOpsPopupShowPopupsResultCallback(int code, string msg)
    {
        log(string.Format("IGAWorksCallbackMessage - OnLiveOpsPopupShowPopupsResultCallback: code={0}, msg={1}", code, msg));

        if (code == IGAWorksStatusCode.SUCCESS)
        {
        }
        else
        {
            log(string.Format("Failed initing IGAWorks game sdk, code={0}, msg={1}", code, msg));
        }
    }

    /// <summary>
    /// The result of destroying one popup reports back through here; nothing is updated either way.
    /// </summary>
    private void doLiveOpsPopupDestroyPopupCallback(int code, string msg)
    {
        log(string.Format("IGAWorksCallbackMessage - doLiveOpsPopupDestroyPopupCallback: code={0}, msg={1}", code, msg));

        if (code == IGAWorksStatusCode.SUCCESS)
        {
        }
        else
        {
            log(string.Format("Failed initing IGAWorks game sdk, code={0}, msg={1}", code, msg));
        }
    }

    /// <summary>
    /// Only logs; nothing here tracks whether any popups remain.
    /// </summary>
    private void OnLiveOpsPopupDestroyAllPopupsCallback(int code, string msg)
    {
        log(string.Format("IGAWorksCallbackMessage - OnLiveOpsPopupDestroyAllPopupsCallback: code={0}, msg={1}", code, msg));

        if (code == IGAWorksStatusCode.SUCCESS)
        {
        }
        else
        {
            log(string.Format("Failed initing IGAWorks game sdk, code={0}, msg={1}", code, msg));
        }
    }

    /// <summary>
    /// Cancel-button taps arrive with their own code, and a non-SUCCESS code is only logged.
    /// </summary>
    private void OnLiveCancelPopupBtnClickCallback(int code, string msg)
    {
        log(string.Format("IGAWorksCallbackMessage - OnLiveCancelPopupBtnClickCallback: code={0}, msg={1}", code, msg));

        if (code == IGAWorksStatusCode.SUCCESS)
        {
        }
        else
        {
            log(string.Format("Failed initing IGAWorks game sdk, code={0}, msg={1}", code, msg));
        }
    }

    /// <summary>
    /// Popup clicks trigger no game action here; their code and message are just logged.
    /// </summary>
    private void OnLivePopupClickCallback(int code, string msg)
    {
        log(string.Format("IGAWorksCallbackMessage - OnLivePopupClickCallback: code={0}, msg={1}", code, msg));

        if (code == IGAWorksStatusCode.SUCCESS)
        {
        }
        else
        {
            log(string.Format("Failed initing IGAWorks game sdk, code={0}, msg={1}", code, msg));
        }
    }
}
