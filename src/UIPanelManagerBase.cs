/*
 * Caches one panel controller per key in panelMap and loads prefabs on demand, from Resources
 * under resourcePath or from asset bundles in battle and city scenes, parenting them under _root.
 * Opened panels form a stack with the top at the end. Opening a fullscreen panel hides the panels
 * below it down to the previous fullscreen one, and closing a panel re-shows them. OpenPanel first
 * checks static maps from panel key to function id, filled lazily on the first check. A subclass
 * must set resourcePath and _root before anything loads.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIPanelManagerBase : MonoBehaviour
{
    /// <summary>
    /// Returns the cached controller, or loads one from resourcePath. Passing visibleAtStart false
    /// preloads the panel inactive. Returns null if the load fails.
    /// </summary>
    public UIPanelCtrlBase GetPanel(string p_panelID, bool visibleAtStart = true)
    {
        if (this.panelMap.ContainsKey(p_panelID))
        {
            return this.panelMap[p_panelID];
        }
        return this.LoadPanel(p_panelID, this.resourcePath, visibleAtStart);
    }

    /// <summary>
    /// Lookup only; never loads, and returns null for an unknown key.
    /// </summary>
    public UIPanelCtrlBase GetPanelSimply(string p_panelID)
    {
        UIPanelCtrlBase result = null;
        this.panelMap.TryGetValue(p_panelID, out result);
        return result;
    }

    /// <summary>
    /// Loads the panel visibly if it is not cached. It then fetches T from the panel's root
    /// GameObject and returns null when the panel or the component is missing.
    /// </summary>
    public T GetPanelCtrl<T>(string p_panelID) where T: UnityEngine.Component
    {
        UIPanelCtrlBase panel = this.GetPanel(p_panelID, true);
        if(panel != null)
        {
            return panel.GetComponent<T>();
        }
        return default(T);
    }

    /// <summary>
    /// Skips the function gate and the stack: the panel is never pushed, so fullscreen hiding and
    /// ClosePanel re-showing ignore it.
    /// </summary>
    public UIPanelCtrlBase OpenPanelIndependent(string p_panelID, params object[] obj)
    {
        UIPanelCtrlBase panel = this.GetPanel(p_panelID, true);
        panel.OpenPanelFromManager(obj);
        return panel;
    }

    //打开页面
    public UIPanelCtrlBase OpenPanel(string p_panelID, params object[] obj)
    {
        // The gate runs before any loading, so a locked panel is not even instantiated.
        if (!IsPanelFunctionOpen(p_panelID))
        {
            return null;
        }

        UIPanelCtrlBase ctrl = GetPanel(p_panelID);
        if (ctrl == null)
        {
            return null;
        }

        return this.OpenPanel(ctrl, obj);
    }

    //打开页面
    public UIPanelCtrlBase OpenPanelInPath(string p_panelID, string path, params object[] obj)
    {
        if (!IsPanelFunctionOpen(p_panelID))
        {
            return null;
        }

        // A cached panel is reused whatever folder it first came from; path matters only on the
        // first load.
        UIPanelCtrlBase ctrl;
        //检查是否在记录中
        if (this.panelMap.ContainsKey(p_panelID))
        {
            ctrl = this.panelMap[p_panelID];
        }
        else
        {
            ctrl = LoadPanel(p_panelID, path, true);
        }

        if (ctrl == null)
        {
            return null;
        }

        return this.OpenPanel(ctrl, obj);
    }

    private UIPanelCtrlBase OpenPanel(UIPanelCtrlBase wantOpenPanel, params object[] obj)
    {
        //如果已在栈中 先移除
        for (int i = this.stackPanelList.Count - 1; i >= 0; i--)
        {
            // Removing any earlier entry before pushing again keeps each panel in the stack at
            // most once, moving a reopened panel to the top.
            if (wantOpenPanel == this.stackPanelList[i])
            {
                this.stackPanelList.RemoveAt(i);
                break;
            }
        }

        //全屏界面打开时 隐藏下面的界面
        if (wantOpenPanel.isFullscreen== true)
        {
            // Walks from the top down and hides each panel, including the first fullscreen one
            // found. Example: with stack [A full, B, C] and a fullscreen panel being opened, C, B
            // and A are hidden and the walk stops at A. Hidden panels stay in the stack and in
            // panelMap.
            for (int i = this.stackPanelList.Count - 1; i >= 0; i--)
            {
                UIPanelCtrlBase panel = this.stackPanelList[i];
                //关闭  不需要移除缓存 打开的时候需要用
                panel.HidePanelFromManager();

                //隐藏到下一个全屏界面为止
                if (panel.isFullscreen == true)
                {
                    break;
                }
            }
        }

        // Pushes the panel before opening it, so it is already on top when OpenPanelFromManager
        // runs.
        this.stackPanelList.Add(wantOpenPanel);
        wantOpenPanel.OpenPanelFromManager(obj);

        return wantOpenPanel;
    }

    /// <summary>
    /// Closing a non-fullscreen panel removes only that panel. Closing a fullscreen one also closes
    /// the non-fullscreen panels above it. Example: [A full, B full, C, D full, E]; closing B
    /// removes B, then C, and stops at D. The panel is closed even if it was not in the stack.
    /// </summary>
    private void RemovePanelFromStack(UIPanelCtrlBase panel, bool destroy = false)
    {
        for (int i = this.stackPanelList.Count - 1; i >= 0; i--)
        {
            //当前找到的一个关闭的界面
            if (panel == this.stackPanelList[i])
            {
                this.stackPanelList.RemoveAt(i);
                //非全屏界面只移除自己
                if (!panel.isFullscreen)
                    break;

                //全屏界面关闭时 同时关闭它上面的非全屏界面
                while(i < this.stackPanelList.Count && !this.stackPanelList[i].isFullscreen)
                {                            
                    this.stackPanelList[i].ClosePanelFromManager(destroy);
                    this.stackPanelList.RemoveAt(i);
                }
                break;
            }
        }

        panel.ClosePanelFromManager(destroy);
    }

    /// <summary>
    /// param p_panelID:
    ///     the name of the panel you want close
    /// </summary>
    public void ClosePanel(string p_panelID, bool destroy = false)
    {      
        // An unknown key is ignored, without closing anything.
        if (!this.panelMap.ContainsKey(p_panelID))
        {
            return;
        }

        /*名字对应的唯一ID*/
        UIPanelCtrlBase panel = this.panelMap[p_panelID];

        /*关闭*/
        RemovePanelFromStack(panel, destroy);

        //打开最顶级的Panel
        //之前的窗口是 A--B---当前窗口在B时 需要重新打开A窗口
        for (int i = this.stackPanelList.Count - 1; i >= 0; i--)
        {
            // Re-shows inactive panels from the new top downward, stopping after the first
            // fullscreen one. This restores the layer that the closed fullscreen panel had hidden.
            UIPanelCtrlBase oldTopPanel = this.stackPanelList[i];
            //如果不是当前展示的面板 也就是说没有需要关闭 或者 已被隐藏的
            if (!MUtils.IsActive(oldTopPanel.transform))
            {
                oldTopPanel.ShowPanelFromManager();
            }
            if (oldTopPanel.isFullscreen == true)
            {
                break;
            }
        }
    }

    //关闭所有的Panel
    /// <summary>
    /// 如果keepLast为true，则保留最上面一个全屏界面一下的界面不处理
    /// 如果keepLast为false，则关闭界面
    /// </summary>
    public void ClearPanel(bool keepLast = false)
    {
        // Index 0 is always kept. The search finds the lowest fullscreen panel above it, and
        // everything from there up is closed. Example: [A, B, C full, D] gives keepIdx 2, so D and
        // C close and A and B remain. With no such panel, nothing closes.
        if (keepLast)
        {
            int keepIdx = stackPanelList.Count;
            for(int i=1;i<stackPanelList.Count;++i)
            {
                if (stackPanelList[i].isFullscreen)
                {
                    keepIdx = i;
                    break;
                }
            }
            for (int i = stackPanelList.Count - 1; i >= keepIdx; --i)
            {
                stackPanelList[i].ClosePanelFromManager();
                stackPanelList.RemoveAt(i);
            }
        }
        else
        {
            // Closes every stacked panel without the destroy flag. Panels stay in panelMap for
            // reuse.
            for (int i = 0; i < this.stackPanelList.Count; i++)
            {
                this.stackPanelList[i].ClosePanelFromManager();
            }
            this.stackPanelList.Clear();
        }
    }

    /// <summary>
    /// False on an empty stack; otherwise compares the top panel's _panelID with the key.
    /// </summary>
    public bool IsTopPanel(string panelID)
    {
        if (stackPanelList.Count == 0)
        {
            return false;
        }
        return stackPanelList[stackPanelList.Count - 1]._panelID == panelID;
    }

    /// <summary>
    /// Clears uimgr even when the key is absent. The GameObject is destroyed only if the key was
    /// mapped. The stack is not touched.
    /// </summary>
    public void RemovePanelFromMap(UIPanelCtrlBase panel)
    {
        panel.uimgr = null;
        if (this.panelMap.ContainsKey(panel._panelID))
        {
            this.panelMap.Remove(panel._panelID);
            panel.ClearLogicRef();
            GameObject.Destroy(panel.gameObject);
        }
    }

    /// <summary>
    /// Destroys every cached panel, empties both collections, then asks Unity to unload assets
    /// nothing references any more.
    /// </summary>
    public void ReleasePanelMap()
    {
        foreach (var c in panelMap.Values)
        {
            if (c != null)
            {
                c.ClearLogicRef();
                Destroy(c.gameObject);
            }
        }
        panelMap.Clear();
        stackPanelList.Clear();

        Resources.UnloadUnusedAssets();
    }

    /// <summary>
    /// Filled lazily by GetUICamera.
    /// </summary>
    private Camera _uiCamera;
    
    /// <summary>
    /// Parent of every loaded panel; it must be assigned before the first load.
    /// </summary>
    public GameObject _root;

    /// <summary>
    /// Folder prefix for Resources loads, set by the subclass (the battle manager does it in
    /// Awake).
    /// </summary>
    protected string resourcePath;

    public Dictionary<string, UIPanelCtrlBase> panelMap = new Dictionary<string, UIPanelCtrlBase>();

    /// <summary>
    /// Bottom at index 0, top at the end.
    /// </summary>
    private List<UIPanelCtrlBase> stackPanelList = new List<UIPanelCtrlBase>();

    /// <summary>
    /// Static, so all manager instances share these maps; they are filled once by
    /// InitPanelFunction.
    /// </summary>
    private static Dictionary<string, int> panel_function_map = new Dictionary<string, int>();

    private static Dictionary<string, int> club_panel_function_map = new Dictionary<string, int>();

    /// <summary>
    /// Dictionary.Add throws on a repeated key, so each panel may appear once per map. Several
    /// panels share function id 47, and the club panels also get a club-level id in the second map.
    /// </summary>
    private static void InitPanelFunction()
    {
        panel_function_map.Add(UIPanelDefine.HeroPanel, 1);
        panel_function_map.Add(UIPanelDefine.BagPanel, 2);
        panel_function_map.Add(UIPanelDefine.RecruitPanel, 3);
        panel_function_map.Add(UIPanelDefine.TASKPANEL, 4);
        panel_function_map.Add(UIPanelDefine.SignInPanel, 5);
        panel_function_map.Add(UIPanelDefine.UIFirstRechargePanel, 6);
        panel_function_map.Add(UIPanelDefine.UIRechargePanel, 7);
        panel_function_map.Add(UIPanelDefine.UIMonthCardPanel, 8);
        panel_function_map.Add(UIPanelDefine.VipPanel, 9);
        panel_function_map.Add(UIPanelDefine.UIEquipListPanel, 10);
        panel_function_map.Add(UIPanelDefine.ArenaPanel, 12);
        panel_function_map.Add(UIPanelDefine.UIOrnamentPickPanel, 13);
        panel_function_map.Add(UIPanelDefine.OrnamentBagPanel, 14);
        panel_function_map.Add(UIPanelDefine.UIGameSetting, 17);
        panel_function_map.Add(UIPanelDefine.UITotalRankPanel, 18);
        panel_function_map.Add(UIPanelDefine.MailPanel, 19);
        panel_function_map.Add(UIPanelDefine.ImpressPanel, 20);
        panel_function_map.Add(UIPanelDefine.GodBeastPanel, 21);
        panel_function_map.Add(UIPanelDefine.DailyInstance, 22);
        panel_function_map.Add(UIPanelDefine.TreasureUIPanel, 23);
        panel_function_map.Add(UIPanelDefine.BettingPanel, 24);
        panel_function_map.Add(UIPanelDefine.UIGrowthFundPanel, 25);
        panel_function_map.Add(UIPanelDefine.ActivityPanel, 26);
        panel_function_map.Add(UIPanelDefine.MysteryShopPanel, 27);
        panel_function_map.Add(UIPanelDefine.UITotalShop, 28);
        panel_function_map.Add(UIPanelDefine.WorldBossUIPanel, 30);
        panel_function_map.Add(UIPanelDefine.UIRetrievePanel, 31);
        panel_function_map.Add(UIPanelDefine.CDKPanel, 36);
        panel_function_map.Add(UIPanelDefine.ClubRedPacket, 47);
        panel_function_map.Add(UIPanelDefine.UIDailyTaskPanel, 38);
        panel_function_map.Add(UIPanelDefine.ArtifactBagPanel, 94);
        panel_function_map.Add(UIPanelDefine.CompetitionPanel, 93);
        panel_function_map.Add(UIPanelDefine.ClubInfoPanel, 47);
        panel_function_map.Add(UIPanelDefine.UIClubShopPanel, 47);
        panel_function_map.Add(UIPanelDefine.ClubContributePanel, 47);
        panel_function_map.Add(UIPanelDefine.ClubFbEntrancePanel, 47);
        panel_function_map.Add(UIPanelDefine.ShakeDicePanel, 47);

        club_panel_function_map.Add(UIPanelDefine.ClubRedPacket, 5);
        club_panel_function_map.Add(UIPanelDefine.ClubInfoPanel, 1);
        club_panel_function_map.Add(UIPanelDefine.UIClubShopPanel, 2);
        club_panel_function_map.Add(UIPanelDefine.ClubContributePanel, 3);
        club_panel_function_map.Add(UIPanelDefine.ClubFbEntrancePanel, 4);
        club_panel_function_map.Add(UIPanelDefine.ShakeDicePanel, 10);

    }

    /// <summary>
    /// Panels absent from the map count as open. Example: HeroPanel maps to 1; if id 1 is not
    /// opened, the click tip of template 1 is shown when showOpenTip is set, and the method returns
    /// false.
    /// </summary>
    public static bool IsPanelFunctionOpen(string panelName, bool showOpenTip=true)
    {
        if (panel_function_map.Count == 0)
        {
            InitPanelFunction();
        }

        if (panel_function_map.ContainsKey(panelName))
        {
            int funcId = panel_function_map[panelName];
            if (!RoleDataCenter.IsFunctionOpened(funcId))
            {
                if (showOpenTip)
                {
                    var tempVO = NewFunctionTemplateVODataCenter.GetTemplateVO(panel_function_map[panelName], true);
                    MUtils.ShowNotice(StormLocalization.Get(tempVO.clickTips));
                }
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// Without club data this returns false. It never calls InitPanelFunction, so until
    /// IsPanelFunctionOpen has run once the club map is empty and every name passes.
    /// </summary>
    public static bool IsClubPanelFunctionOpen(string panelName, bool showOpenTip = true)
    {
        if (ClubDataCenter.clubInfo == null)
        {
            Debug.LogError("There is no club data to work");
            return false;
        }

        if (club_panel_function_map.ContainsKey(panelName))
        {
            int funcId = club_panel_function_map[panelName];
            if (!ClubDataCenter.IsClubFunctionOpened(funcId))
            {
                if (showOpenTip)
                {
                    var tempVO =  ClubFunctionTemplateVODataCenter.GetTemplateVO(funcId, true);
                    MUtils.ShowNotice(StormLocalization.Get(tempVO.clickTips));
                }
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// Depends on the same lazy fill: it returns false for every name until IsPanelFunctionOpen has
    /// run.
    /// </summary>
    public static bool IsClubPanel(string panelName)
    {
        return club_panel_function_map.ContainsKey(panelName);
    }

    /// <summary>
    /// Replaces any existing entry for the key without destroying the old instance.
    /// </summary>
    public void AddPanelToMap(UIPanelCtrlBase panel)
    {
        panel.uimgr = this;
        if (this.panelMap.ContainsKey(panel._panelID))
        {
            this.panelMap[panel._panelID] = panel;
        }
        else
        {
            this.panelMap.Add(panel._panelID, panel);
        }
    }

    /// <summary>
    /// Finds the NGUI camera rendering this object's layer once, then reuses it.
    /// </summary>
    public Camera GetUICamera()
    {
        if (_uiCamera == null)
        {
            _uiCamera = NGUITools.FindCameraForLayer(gameObject.layer);
        }
        return _uiCamera;
    }

    /// <summary>
    /// Same result as GetPanelSimply.
    /// </summary>
    public UIPanelCtrlBase TryGetPanel(string p_panelID)
    {
        if (this.panelMap.ContainsKey(p_panelID))
        {
            return this.panelMap[p_panelID];
        }
        return null;
    }

    /// <summary>
    /// 加载Panel
    /// </summary>
    private UIPanelCtrlBase LoadPanel(string panelName, string path, bool visibleAtStart = true)
    {
        GameObject panelPrefab = null;
        GameObject go;
        // A cached panel is re-parented and reset instead of being loaded again.
        if (this.panelMap.ContainsKey(panelName))
        {
            go = this.panelMap[panelName].gameObject;
        }
        else if (AssetBundlePath.isLoadUIFromAssetBundle && (Main.IsInBattle() || Main.IsInCity()))
        {
            //需要从bundle包中取
            if (Main.IsInBattle())
            {
                //战斗场景中的UIPanel
                panelPrefab = AssetBundleLoader.LoadBattleUIPanel(panelName);
            }
            else if (Main.IsInCity())
            {
                //城市场景中的UIPanel
                panelPrefab = AssetBundleLoader.LoadMainCityUIPanel(panelName);
            }
            if (panelPrefab == null)
            {
                return null;
            }
            // The object returned by the bundle loader is used directly, with no Instantiate; only
            // the Resources branch clones a prefab.
            go = panelPrefab;
        }
        else
        {
            //不管有没有  先去加载
            panelPrefab = Resources.Load(path + panelName) as GameObject;
            if (panelPrefab == null)
            {
                Debug.LogError("Load Failed: " + path + panelName);
                return null;
            }

            go = Instantiate(panelPrefab) as GameObject;  //刚打开就挂载到根节点
        }
        go.transform.parent = this._root.transform;
        go.transform.localScale = Vector3.one;
        go.transform.localRotation = Quaternion.identity;

        // When hidden, localPosition is left untouched and the object is deactivated.
        if (visibleAtStart == true)       //预加载时  调节坐标不可见
        {
            go.transform.localPosition = Vector3.zero;
            go.SetActive(true);
        }
        else
        {
            go.SetActive(false);
        }
        // The controller must sit on the panel's root object. Without it, the object is destroyed
        // and nothing is cached.
        UIPanelCtrlBase component = go.GetComponent<UIPanelCtrlBase>();
        if (component == null)
        {
            Debug.LogError("Panel CtrlBase is null " + go.name);
            Destroy(go);
            return null;
        }
        // Stamping the key here makes later lookups, IsTopPanel and AddPanelToMap use the
        // requested name.
        component._panelID = panelName;
        this.AddPanelToMap(component);

        return component;
    }

    #region new_Method
    public delegate void PanelLoadedCallback(bool successed, string panelID);
    public delegate UIPanelCtrlBase OnPanelAssetLoadedCallback(string panelID, GameObject go, PanelLoadedCallback callback);
    /// <summary>
    /// Loads asynchronously through a coroutine when bundles are on and the game is in battle or
    /// the city; otherwise it loads synchronously from resourcePath. If the Resources prefab is
    /// missing, the callback is never called.
    /// </summary>
    public void LoadPanelFromAssetbundle(string panelName, PanelLoadedCallback callback=null)
    {
        GameObject panelPrefab = null;
        if (AssetBundlePath.isLoadUIFromAssetBundle)
        {
            if (Main.IsInBattle() || Main.IsInCity())
            {
                StartCoroutine(AssetBundleLoader.GetInstance().LoadUIPanel(panelName, OnPaneAssetlLoaded, callback));
                return;
            }
        }
        panelPrefab = Resources.Load(resourcePath + panelName) as GameObject;
        if (panelPrefab == null)
        {
            Debug.LogError("没有找到 面板的prefab =" + panelName);
            return;
        }
        GameObject go = Instantiate(panelPrefab) as GameObject;  //刚打开就挂载到根节点
        OnPaneAssetlLoaded(panelName, go, callback);
    }

    /// <summary>
    /// A null object reports failure to the callback. A missing controller destroys the object and
    /// returns null without calling back. On success the panel is always active at local origin and
    /// is cached before the callback fires.
    /// </summary>
    public UIPanelCtrlBase OnPaneAssetlLoaded(string panelID,GameObject go, PanelLoadedCallback onPanelLoadedCb)
    {
        if (go == null)
        {
            
            if (onPanelLoadedCb!=null)
            {
                onPanelLoadedCb(false, panelID);
            }
            return null;
        }
        go.transform.parent = this._root.transform;
        go.transform.localScale = Vector3.one;
        go.transform.localRotation = Quaternion.identity;
        go.transform.localPosition = Vector3.zero;
        go.SetActive(true);
        //设置panel的ID
        UIPanelCtrlBase component = go.GetComponent<UIPanelCtrlBase>();    
        if (component == null)
        {
            Debug.LogError("Panel CtrlBase is null " + go.name);
            Destroy(go);
            return null;
        }
        component._panelID = panelID;
        AddPanelToMap(component);
        if (onPanelLoadedCb!=null)
        {
            onPanelLoadedCb(true, panelID);
        }
        
        return component;
    }

    #endregion
}
