/*
 * Singleton panel manager for the WarHighest screen: Awake stores the instance and sets its prefab
 * folder, and SetUIActive toggles the root.
 */
using UnityEngine;

public class UIPanelManagerWarhighest : UIPanelManagerBase
{
    static UIPanelManagerWarhighest _instance;

    public static UIPanelManagerWarhighest GetInstance()
    {
        return _instance;
    }

    // Use this for initialization
    protected void Awake()
    {
        _instance = this;
        resourcePath = "PanelPrefab/WarHighest/";
    }

    //释放资源
    public void Release()
    {
        // Frees the panels this manager has loaded.
        ReleasePanelMap();
    }

    public static void SetUIActive(bool tf)
    {
        GetInstance()._root.SetActive(tf);
    }
}
