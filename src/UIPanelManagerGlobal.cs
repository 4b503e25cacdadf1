/*
 * Singleton panel manager for global panels; Awake stores the instance and sets the global prefab
 * folder, and it also holds the loading and input-blocking panels and two particle effects.
 */
using UnityEngine;

public class UIPanelManagerGlobal : UIPanelManagerBase
{
    static UIPanelManagerGlobal _instance;

    public static UIPanelManagerGlobal GetInstance()
    {
        return _instance;
    }

    [HideInInspector]
    public GameObject systemBroadCactRoot;

    //彼岸花
    public ForceInputPanel forceInputPanel;
    public LoadingFlowerPanel flowerPanel;

    public UIParticleEffect yuanBaoEffect;
    public UIParticleEffect yinLiangEffect;
    

    // Use this for initialization
    protected void Awake()
    {
        _instance = this;
        resourcePath = "PanelPrefab/Global/";
    }
    
    //释放资源
    public void Release()
    {
        ReleasePanelMap();
    }

    public Transform GetSystemBroadCastRoot()
    {
        // Creates the broadcast root under this manager on the first call; later calls return the
        // same object.
        if (null == systemBroadCactRoot)
        {
            systemBroadCactRoot = new GameObject();
            systemBroadCactRoot.transform.parent = transform;
            systemBroadCactRoot.name = "SystemBroadCactRoot";
        }
        return systemBroadCactRoot.transform;
    }
}
