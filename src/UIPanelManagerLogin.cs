/*
 * Singleton panel manager for the login screen: Awake stores the instance and sets the login
 * prefab folder, and SetBundleVersion writes the app and resource version text into the version
 * label.
 */
using UnityEngine;

public class UIPanelManagerLogin : UIPanelManagerBase
{
    /// <summary>
    /// 版本号label(取App版本号)
    /// </summary>
    public UILabel lblBundleVersion;    
    public GameObject nameTexture;
    
    static UIPanelManagerLogin _instance;

    public static UIPanelManagerLogin GetInstance()
    {
        return _instance;
    }

    // Use this for initialization
    protected void Awake()
    {
        _instance = this;
        resourcePath = "PanelPrefab/Login/";
    }

    //释放资源
    public void Release()
    {
        ReleasePanelMap();

    }

    public static void SetUIActive(bool tf)
    {
        GetInstance()._root.SetActive(tf);
    }

    public static void SetBundleVersion(string version, string resVersion)
    {
        string strVersion = string.Empty;
        // When resVersion is null or empty, the label shows only the "App:" part; otherwise both
        // parts are shown.
        if (string.IsNullOrEmpty(resVersion))
        {
            strVersion = string.Format("App: {0}", version);
        }
        else
        {
            strVersion = string.Format("App: {0} Res: {1}", version, resVersion);
        }
        // Needs Awake to have run first, since it reads the stored instance.
        UIPanelManagerLogin.GetInstance().lblBundleVersion.text = strVersion;
    }
}
