/*
 * Battle-scene panel manager. Awake records the instance as a static singleton and points
 * resourcePath at the battle prefab folder.
 */
using UnityEngine;

public class UIPanelManagerBattle : UIPanelManagerBase
{
    public static UIPanelManagerBattle GetInstance()
    {
        return _instance;
    }

    public void Release()
    {
        this.ReleasePanelMap();
    }


    protected void Awake()
    {
        _instance = this;
        this.resourcePath = "PanelPrefab/Battle/";
    }

    public static void SetUIActive(bool tf)
    {
        UIPanelManagerBattle.GetInstance()._root.SetActive(tf);
    }
    private static UIPanelManagerBattle _instance;
}
