/*
 * Toggles a GM panel and builds a gmCommand URL from the typed text for the currently effective
 * server. The URL is handed to NetService's coroutine starter. GetUrl returns null when no server
 * is available.
 */
using UnityEngine;

public class GMControl : MonoBehaviour 
{
    public GameObject objGmPanel;
    public UIInput inputSendMsg;
    public void OnGmBtnClicked()
    {
        objGmPanel.SetActive(!objGmPanel.activeInHierarchy); 
    }

    public void OnSendMsgBtnClicked()
    {
        if (!string.IsNullOrEmpty(inputSendMsg.label.text))
        {
            NetService.instance.StartNewCoroutine(GetUrl(inputSendMsg.label.text));
        }
        else
        {
            Debug.LogError("Please Input content");
        }
    }

    public string GetUrl(string str)
    {
        string url = null;
        GameServerVO server = LoginManager.GetEffectServerInfo();
        if (server != null)
        {
            // Escaped so spaces and symbols in the command survive as one query value.
            str = System.Uri.EscapeDataString(str);
            url = string.Format("http://{0}:{1}/gmCommand?uid={2}&command={3}", server.url, server.port, LoginManager.GetInstance().userID, str);
        }

        return url;
    }
    
}
