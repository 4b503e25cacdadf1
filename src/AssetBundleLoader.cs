/*
 * Loads Unity asset bundles over WWW and caches their objects in the static assets dictionary,
 * keyed by asset or bundle name and paired with a per-name reference count in assetRefCount.
 * Single-asset requests from LoadAsset, LoadEffectAsset and LoadAssetMark are served at once on a
 * cache hit; otherwise they join a FIFO queue drained by one LoadFile coroutine, guarded by
 * isLoadingAsset. After each download LoadFile stores objects via AddAsset, unloads the bundle,
 * and fires the request's callback. When the queue empties it evicts entries whose count has
 * fallen to zero or below. Separate coroutines load the scene, UI, manifest, language and
 * static-data bundles into their own static fields.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class AssetBundleLoader : AssetBundlePath
{
    /// <summary>
    /// One queued request, either by plain name (LoadFileFinish) or by InstanceMark
    /// (LoadMarkFinish, keyed by mark.mainAsset); only the callback matching the constructor used
    /// is ever invoked.
    /// </summary>
    public class LoadAssetInfo
    {
        public string name = null;
        LoadFileFinish callback = null;
        InstanceMark mark = null;
        LoadMarkFinish callbackMark = null;
        /// <summary>
        /// Empty means the bundle file is named after the asset itself; LoadEffectAsset sets this
        /// so several assets share one bundle file.
        /// </summary>
        public string abName = string.Empty;

        public LoadAssetInfo(InstanceMark m, LoadMarkFinish c)
        {
            mark = m;
            callbackMark = c;
            name = mark.mainAsset;
            callback = null;
        }
        public LoadAssetInfo(string a, LoadFileFinish c) {
            name = a;
            callback = c;
            mark = null;
            callbackMark = null;
        }
        public LoadAssetInfo(string a, string abname, LoadFileFinish c)
        {
            name = a;
            callback = c;
            mark = null;
            callbackMark = null;

            abName = abname;
        }

        public bool RemoveCallback(LoadFileFinish c)
        {
            if (callback == c)
            {
                callback = null;
                return true;
            }
            return false;
        }
        /// <summary>
        /// Reports a failed load by passing null; unlike CallBack it leaves the callback in place.
        /// Does nothing while the outer loader is cancelling.
        /// </summary>
        public void CallBackNull()
        {
            if (isCancelling)
            {
                return;
            }

            if (mark != null)
            {
                if (callbackMark != null)
                {
                    callbackMark(null);
                }
            }
            else
            {
                if (callback != null)
                {
                    callback(null);
                }
            }
        }
        /// <summary>
        /// Invokes the matching callback once and then clears it, so a second call is a no-op. Also
        /// suppressed while a cancellation is pending.
        /// </summary>
        public void CallBack()
        {
            if (isCancelling)
            {
                return;
            }

            if (mark != null)
            {
                if (callbackMark != null)
                {
                    callbackMark(mark);
                    callbackMark = null;
                }
            }
            else
            {
                if (callback != null)
                {
                    callback(name);
                    callback = null;
                }
            }
        }

    }

    static public bool ENABLE_LOG = false;
    /// <summary>
    /// Kept across LoadScene calls until ClearScene unloads it.
    /// </summary>
    static private AssetBundle sceneAssetBundle = null;
    static public AssetBundle mainCityUIAssetBundle = null;
    static public AssetBundle battleUIAssetBundle = null;
    static public AssetBundle staticDataCenterAssetBundle = null;
    static public AssetBundleManifest uiAssetBundleManifest = null;
    static int loadProgress;

    /// <summary>
    /// Per-name reference count. AddAsset raises it and RemoveAssetRefCount lowers it;
    /// ClearNoRefAsset drops the asset once it is zero or below.
    /// </summary>
    static public Dictionary<string, int> assetRefCount = new Dictionary<string, int>();
    static public Dictionary<string, UnityEngine.Object> assets = new Dictionary<string, UnityEngine.Object>();

    /// <summary>
    /// Pending requests in arrival order; LoadFile takes from the front, and CancelLoadAsset
    /// empties it.
    /// </summary>
    static private LinkedList<LoadAssetInfo> loadAssetList = new LinkedList<LoadAssetInfo>();
    static private LoadAssetInfo loadingAssetInfo = null;
    /// <summary>
    /// True while a LoadFile coroutine is running; checked before starting one so only one drains
    /// the queue.
    /// </summary>
    static private bool isLoadingAsset = false;
    /// <summary>
    /// Set by CancelLoadAsset so the in-flight download's result is discarded and its callbacks are
    /// skipped; LoadFile clears it.
    /// </summary>
    static private bool isCancelling = false;

    static AssetBundleLoader instance = null;

    /// <summary>
    /// Progress counters: each request adds to loadingAssetCount, and each cache hit or finished
    /// download adds to loadingAssetDoneCount.
    /// </summary>
    static int loadingAssetCount = 0;
    static int loadingAssetDoneCount = 0;

    public delegate void LoadFileFinish(string name);
    public delegate void LoadMarkFinish(InstanceMark mark);

    /// <summary>
    /// Returns the component registered in Awake; null until that has run.
    /// </summary>
    static public AssetBundleLoader GetInstance()
    {
        return instance;
    }

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// The bundle is fetched only while sceneAssetBundle is null, so later calls reuse the cached
    /// bundle and look up sceneName inside it. The found prefab is instantiated at the origin, and
    /// the callback runs whether or not anything loaded.
    /// </summary>
    public IEnumerator LoadScene(string sceneName, StateChangeCallBack callback)
    {
        string sceneAssetbundleName = LEVEL_ASSETBUNDLE_PREFIX + sceneName + ".unity3d";
        if (sceneAssetBundle == null && !string.IsNullOrEmpty(sceneAssetbundleName))
        {
            string filepath = GetStreamingAssetbuddleResourcePath();
            // Files listed as Persistent in the resource sheet are read from the out-of-package
            // path instead of StreamingAssets.
            if (ResourceManager.GetResPath(sceneAssetbundleName) == AssetSheetOneLine.LoadArea.Persistent)
            {
                filepath = GetOutPackagePath(true);
            }

            WWW www = new WWW(filepath + sceneAssetbundleName);

            //	wait until done
            yield return www;
            if (!string.IsNullOrEmpty(www.error))
            {
                Debug.LogError("Can't load file<" + filepath + "> Error:" + www.error);
            }

            sceneAssetBundle = www.assetBundle;
        }

        if (sceneAssetBundle != null)
        {
            GameObject prefab = sceneAssetBundle.LoadAsset<GameObject>(sceneName);
            if (prefab != null)
            {
                GameObject go = Instantiate(prefab, Vector3.zero, Quaternion.identity) as GameObject;
            }
        }
        if (callback != null)
        {
            callback();
        }
    }

    static public void ClearScene()
    {
        if (sceneAssetBundle != null)
        {
            sceneAssetBundle.Unload(false);
            sceneAssetBundle = null;
        }
    }

    /// <summary>
    /// Effect names with a p_, b_ or m_ prefix (either case) and at least three underscore parts
    /// are loaded from a shared bundle; all other names go to LoadAsset.
    /// </summary>
    public void LoadEffectAsset(string effectAssetName, LoadFileFinish callback = null)
    {
        if (effectAssetName.StartsWith("p_") || effectAssetName.StartsWith("P_")
            || effectAssetName.StartsWith("b_") || effectAssetName.StartsWith("B_")
            || effectAssetName.StartsWith("m_") || effectAssetName.StartsWith("M_"))
        {
            // Example: "p_fire_big" splits into ["p","fire","big"], giving bundle name
            // "effect_p_fire". The prefix keeps its case, so "P_fire_big" gives "effect_P_fire".
            string[] nameParts = effectAssetName.Split('_');
            if (nameParts.Length > 2)
            {
                string effectAbName = "effect_" + nameParts[0] + "_" + nameParts[1];

                loadingAssetCount++;
                // A cached effect is served at once: the request is counted as done, its reference
                // count rises by one, and the callback runs synchronously before returning.
                if (assets.ContainsKey(effectAssetName))
                {
                    loadingAssetDoneCount++;
                    assetRefCount[effectAssetName]++;
                    if (callback != null)
                    {
                        callback(effectAssetName);
                    }
                    return;
                }

                LoadAssetInfo ai = new LoadAssetInfo(effectAssetName, effectAbName, callback);
                loadAssetList.AddLast(ai);

                // Starts the queue worker only when none is running; an active LoadFile picks up
                // the new entry on a later loop pass.
                if (!isLoadingAsset)
                {
                    isLoadingAsset = true;
                    StartCoroutine(LoadFile());
                }
            }
        }
        else
        {
            LoadAsset(effectAssetName, callback);
        }
    }

    /// <summary>
    /// A cached name is served synchronously with one more reference. Otherwise the request is
    /// queued and its callback fires from LoadFile, with the name on success or null on failure.
    /// </summary>
    public void LoadAsset(string assetName, LoadFileFinish callback = null)
    {
        if (assetName == null)
        {
            Debug.LogError("LoadAsset(assetName=" + assetName + ", callback=" + callback);
            return;
        }

        loadingAssetCount++;
        if (assets.ContainsKey(assetName))
        {
            loadingAssetDoneCount++;
            assetRefCount[assetName]++;
            if (callback != null)
            {
                callback(assetName);
            }
            return;
        }

        LoadAssetInfo ai = new LoadAssetInfo(assetName, callback);
        loadAssetList.AddLast(ai);

        if (!isLoadingAsset)
        {
            isLoadingAsset = true;
            StartCoroutine(LoadFile());
        }
    }

    /// <summary>
    /// Same flow as LoadAsset, keyed by mark.mainAsset; on success the callback receives the mark
    /// itself.
    /// </summary>
    public void LoadAssetMark(InstanceMark mark, LoadMarkFinish callback)
    {
        loadingAssetCount++;
        if (assets.ContainsKey(mark.mainAsset))
        {
            loadingAssetDoneCount++;
            assetRefCount[mark.mainAsset]++;
            callback(mark);
            return;
        }

        LoadAssetInfo ai = new LoadAssetInfo(mark, callback);
        loadAssetList.AddLast(ai);

        if (!isLoadingAsset)
        {
            isLoadingAsset = true;
            StartCoroutine(LoadFile());
        }
    }

    //for UI
    public IEnumerator LoadUIPanel(string panelID, UIPanelManagerBase.OnPanelAssetLoadedCallback assetLoadedCallback, UIPanelManagerBase.PanelLoadedCallback panelLoadedCallback)
    {
        // Bundle names are lower case, so "Shop" looks up "panel_shop" in the manifest loaded by
        // LoadAssetbundleManifest.
        string abName = "panel_" + panelID.ToLower();
        string[] dependencies = uiAssetBundleManifest.GetAllDependencies(abName);
        loadUIPanelIndicator = 0;

        //Do not suport a more level dependencies
        while (loadUIPanelIndicator < dependencies.Length)
        {
            // The index advances either here on a cache hit or inside LoadUIAssetBundle after each
            // attempt, successful or not, so a failed dependency cannot stall the loop.
            if (assets.ContainsKey(dependencies[loadUIPanelIndicator]))
            {
                loadUIPanelIndicator++;
            }
            else
            {
                yield return StartCoroutine(LoadUIAssetBundle(dependencies[loadUIPanelIndicator]));
            }
        }
        // The panel bundle is loaded after its dependencies. The prefab is instantiated only if it
        // ended up in assets; otherwise no callback runs.
        yield return StartCoroutine(LoadUIAssetBundle(abName));

        if (assets.ContainsKey(abName))
        {
            AssetBundle ab = (assets[abName] as AssetBundle);
            GameObject prefab = ab.LoadAsset(panelID) as GameObject;
            GameObject go = Instantiate(prefab) as GameObject;
            assetLoadedCallback(panelID, go, panelLoadedCallback);
        }
    }

    public IEnumerator LoadUIAssetBundle(string abName)
    {
        // UI bundles are stored whole in assets under their bundle name, with no reference count,
        // which is how LoadUIPanel detects an already loaded dependency.
        WWW www = new WWW("file://" + Application.streamingAssetsPath + "/TestAssetbundleS/" + abName);

        //	wait until done
        yield return www;

        if (string.IsNullOrEmpty(www.error))
        {
            AssetBundle ab = www.assetBundle;
            if (ab != null)
            {
                assets.Add(abName, ab);
            }
        }
        OnUIAssetBundleLoaded();
    }

    /// <summary>
    /// Advances the shared dependency index that LoadUIPanel polls; it is called after every
    /// LoadUIAssetBundle attempt.
    /// </summary>
    public void OnUIAssetBundleLoaded()
    {
        loadUIPanelIndicator++;
    }

    int loadUIPanelIndicator = 0;
    /// <summary>
    /// Loads the UI manifest bundle, keeps only its AssetBundleManifest object, and leaves
    /// uiAssetBundleManifest null on any failure. The callback always runs.
    /// </summary>
    public IEnumerator LoadAssetbundleManifest(StateChangeCallBack callback)
    {
        uiAssetBundleManifest = null;
        WWW www = new WWW("file://" + Application.streamingAssetsPath + "/TestAssetbundleS/TestAssetbundleS");

        //	wait until done
        yield return www;

        if (string.IsNullOrEmpty(www.error))
        {
            AssetBundle ab = www.assetBundle;
            if (ab != null)
            {
                uiAssetBundleManifest = ab.LoadAsset("assetbundlemanifest") as AssetBundleManifest;
                // Unload(false) frees the bundle but keeps the already loaded manifest object
                // usable.
                ab.Unload(false);
            }
        }
        callback();
    }

    //for MainCity UI.
    public IEnumerator LoadMainCityUI(StateChangeCallBack callback)
    {
        // Only one of the main-city and battle UI bundles is referenced at a time. Loading one
        // unloads and drops the reference to the other.
        if (battleUIAssetBundle != null)
        {
            battleUIAssetBundle.Unload(false);
        }
        battleUIAssetBundle = null;
        // On a failed download mainCityUIAssetBundle is left unchanged and the callback still
        // runs.
        string filepath = GetStreamingAssetbuddleResourcePath();
        if (ResourceManager.GetResPath(MAIN_CITY_UI) == AssetSheetOneLine.LoadArea.Persistent)
        {
            filepath = GetOutPackagePath(true);
        }

        WWW www = new WWW(filepath + MAIN_CITY_UI);

        //	wait until done
        yield return www;

        if (string.IsNullOrEmpty(www.error))
        {
            mainCityUIAssetBundle = www.assetBundle;
        }

        callback();
    }

    /// <summary>
    /// Returns a fresh instance of the named prefab, or null if the main-city bundle is not loaded
    /// or lacks that name.
    /// </summary>
    public static GameObject LoadMainCityUIPanel(string name)
    {
        if (mainCityUIAssetBundle == null)
        {
            return null;
        }

        GameObject prefab = mainCityUIAssetBundle.LoadAsset<GameObject>(name);
        if (prefab == null)
        {
            return null;
        }

        return Instantiate(prefab) as GameObject;
    }

    // Battle UI
    public IEnumerator LoadBattleUI(StateChangeCallBack callback)
    {
        // Mirror of LoadMainCityUI: the main-city bundle is unloaded and dropped before the battle
        // bundle loads.
        if (mainCityUIAssetBundle != null)
        {
            mainCityUIAssetBundle.Unload(false);
        }
        mainCityUIAssetBundle = null;
        string filepath = GetStreamingAssetbuddleResourcePath();
        if (ResourceManager.GetResPath(BATTLE_UI) == AssetSheetOneLine.LoadArea.Persistent)
        {
            filepath = GetOutPackagePath(true);
        }

        WWW www = new WWW(filepath + BATTLE_UI);

        //	wait until done
        yield return www;

        if (string.IsNullOrEmpty(www.error))
        {
            battleUIAssetBundle = www.assetBundle;
        }

        callback();
    }

    /// <summary>
    /// Same as LoadMainCityUIPanel but reads the battle UI bundle.
    /// </summary>
    public static GameObject LoadBattleUIPanel(string name)
    {
        if (battleUIAssetBundle == null)
        {
            return null;
        }

        GameObject prefab = battleUIAssetBundle.LoadAsset<GameObject>(name);
        if (prefab == null)
        {
            return null;
        }

        return Instantiate(prefab) as GameObject;
    }

    /// <summary>
    /// Queue worker. It handles one request per pass, waits for each download in turn, and exits
    /// when the queue is empty, so requests added meanwhile are picked up in the same run.
    /// </summary>
    private IEnumerator LoadFile()
    {
        while (loadAssetList.Count > 0)
        {
            loadingAssetInfo = loadAssetList.First.Value;
            loadAssetList.RemoveFirst();

            try
            {
                // A request can already be cached when an earlier queue entry loaded it, or when a
                // shared effect bundle stored it with count 0; it then costs one reference and no
                // download.
                if (assets.ContainsKey(loadingAssetInfo.name))
                {
                    loadingAssetDoneCount++;
                    assetRefCount[loadingAssetInfo.name]++;
                    loadingAssetInfo.CallBack();
                    continue;
                }
            }
            catch (System.Exception ex)
            {
                Debug.LogError("Exception when Check Contran Asset(" + loadingAssetInfo.name + " in " + loadingAssetInfo.abName + ")\nException:" + ex.Message + " " + ex.StackTrace);
            }

            // Example: request "p_fire_big" with abName "effect_p_fire" reads
            // "effect_p_fire.unity3d"; with no abName, "hero" reads "hero.unity3d".
            string fileName = string.IsNullOrEmpty(loadingAssetInfo.abName) ? loadingAssetInfo.name + ".unity3d" : loadingAssetInfo.abName + ".unity3d";

            string filepath;
            if (ResourceManager.GetResPath(fileName) == AssetSheetOneLine.LoadArea.Persistent)
            {
                filepath = GetOutPackagePath(true);
            }
            else
            {
                filepath = GetStreamingAssetbuddleResourcePath();

            }

            WWW www = new WWW(filepath + fileName);

            //	wait until done
            yield return www;

            try
            {
                // Counted as done before the error checks, so failures still move
                // LoadAssetProgress forward.
                loadingAssetDoneCount++;

                // The download finished after a cancel: its result is thrown away without
                // callbacks, and the flag is reset for later requests.
                if (isCancelling)
                {
                    isCancelling = false;
                    continue;
                }

                if (!string.IsNullOrEmpty(www.error))
                {
                    Debug.LogError("Can't load file<" + fileName + "> Error:" + www.error);
                    loadingAssetInfo.CallBackNull();
                    continue;
                }

                AssetBundle ab = www.assetBundle;
                if (ab == null)
                {
                    Debug.LogError("www.assetBundle = null from " + fileName);
                    loadingAssetInfo.CallBackNull();
                    continue;
                }

                try
                {
                    // A plain bundle contributes its main asset under the requested name with one
                    // reference.
                    if (string.IsNullOrEmpty(loadingAssetInfo.abName))
                    {
                        AddAsset(loadingAssetInfo.name, ab.mainAsset, 1);
                    }
                    else
                    {
                        // For a shared effect bundle, the requested asset gets one reference.
                        // Assets whose names contain the bundle suffix (for example "p_fire") and
                        // match a still-queued request are stored with count 0, so those requests
                        // later hit the cache branch and reach count 1.
                        Object[] res = ab.LoadAllAssets();
                        for (int i = 0; i < res.Length; i++)
                        {
                            string resName = res[i].name;
                            if (resName.Equals(loadingAssetInfo.name))
                            {
                                AddAsset(resName, res[i], 1);
                            }
                            else if (resName.Contains(loadingAssetInfo.abName.Replace("effect_", string.Empty)))
                            {
                                foreach (LoadAssetInfo assetInfo in loadAssetList)
                                {
                                    if (resName.Equals(assetInfo.name))
                                    {
                                        AddAsset(resName, res[i], 0);
                                    }
                                }
                            }
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    Debug.LogError("Exception when AddAsset, assetName=" + loadingAssetInfo.name + " from " + fileName + "\nException:" + ex.Message);
                }

                // Unload(false) releases the bundle file while the objects already stored in
                // assets stay alive.
                ab.Unload(false);
                ab = null;
                loadingAssetInfo.CallBack();
            }
            catch (System.Exception ex)
            {
                Debug.LogError("Exception when Loadasset(" + loadingAssetInfo.name + " from " + loadingAssetInfo.abName + ")\nException:" + ex.Message + " " + ex.StackTrace);
            }
        }

        // All flags are reset once the queue is drained, so the next request starts a new worker.
        isCancelling = false;
        isLoadingAsset = false;
        loadingAssetInfo = null;

        // Evicts assets whose counts are zero or below, including effect siblings that were stored
        // with 0 and never requested.
        ClearNoRefAsset();
    }

    /// <summary>
    /// True when no queue worker is running; the separate bundle coroutines are not tracked.
    /// </summary>
    static public bool IsLoadAssetOver()
    {
        return !isLoadingAsset;
    }

    /// <summary>
    /// Equal counters, including 0 of 0, report 1. Example: 3 done of 4 requested gives 0.75.
    /// </summary>
    static public float LoadAssetProgress()
    {
        if (loadingAssetDoneCount == loadingAssetCount)
        {
            return 1;
        }

        return ((float)loadingAssetDoneCount) / ((float)loadingAssetCount);
    }

    /// <summary>
    /// Queued requests are dropped and removed from the total so progress can reach 1. The
    /// in-flight one stays counted and is completed, without callbacks, by LoadFile.
    /// </summary>
    public static void CancelLoadAsset()
    {
        if (isLoadingAsset)
        {
            isCancelling = true;
        }
        if (loadAssetList.Count > 0)
        {
            loadingAssetCount -= loadAssetList.Count;
            loadAssetList.Clear();
        }
    }

    /// <summary>
    /// On success this replaces the global localization asset with the file's raw bytes; on failure
    /// the previous asset stays. The callback runs either way.
    /// </summary>
    public IEnumerator LoadLanguage(string languageFileName, StateChangeCallBack callBack)
    {
        string fileName = languageFileName + ".txt";

        WWW www = new WWW(GetLanguageAssetPath() + fileName);

        //	wait until done
        yield return www;

        if (string.IsNullOrEmpty(www.error))
        {
            StormLocalization.loadedBinaryTextAsset = new BinaryTextAsset();
            StormLocalization.loadedBinaryTextAsset.name = languageFileName;
            StormLocalization.loadedBinaryTextAsset.text = www.bytes;
        }
        else
        {
            Debug.LogError("Can't load file " + fileName + " Error: " + www.error);
        }

        if (callBack != null)
        {
            callBack();
        }
    }

    /// <summary>
    /// Appends the text asset to the caller's list only on success; a failed download adds nothing
    /// and logs nothing.
    /// </summary>
    public IEnumerator LoadLAgreenment(string agreenmentFileName, List<BinaryTextAsset> languageAssets)
    {
        string fileName = agreenmentFileName + ".txt";

        WWW www = new WWW(GetLanguageAssetPath() + fileName);

        //	wait until done
        yield return www;

        if (string.IsNullOrEmpty(www.error))
        {
            BinaryTextAsset txtAsset = new BinaryTextAsset();
            txtAsset.name = agreenmentFileName;
            txtAsset.text = www.bytes;
            languageAssets.Add(txtAsset);
        }
    }

    /// <summary>
    /// Static, so it can run without the component instance; staticDataCenterAssetBundle is set
    /// only when the download succeeds.
    /// </summary>
    public static IEnumerator LoadStaticDataCenter(StateChangeCallBack callback)
    {
        string filepath = GetStreamingAssetbuddleResourcePath();
        if (ResourceManager.GetResPath(STATIC_DATA_CENTER) == AssetSheetOneLine.LoadArea.Persistent)
        {
            filepath = GetOutPackagePath(true);
        }

        WWW www = new WWW(filepath + STATIC_DATA_CENTER);

        // wait until done
        yield return www;

        if (string.IsNullOrEmpty(www.error))
        {
            staticDataCenterAssetBundle = www.assetBundle;
        }
        else
        {
            Debug.LogError("StaticDataCenter load failed.");
        }

        callback();
    }

    /// <summary>
    /// The first object stored under a name is kept; later calls only add refCount, which may be 0
    /// to register an asset without claiming a reference.
    /// </summary>
    public void AddAsset(string assetName, Object res, int refCount)
    {
        if (!assets.ContainsKey(assetName))
        {
            assets.Add(assetName, res);
        }

        if (assetRefCount.ContainsKey(assetName))
        {
            assetRefCount[assetName] += refCount;
        }
        else
        {
            assetRefCount.Add(assetName, refCount);
        }
    }

    /// <summary>
    /// Releases one reference for each name in the mark, using the forced decrement.
    /// </summary>
    static public void RemoveAssetRefCount(InstanceMark mark)
    {
        foreach (string assetName in mark.assetNames)
        {
            instance.RemoveAssetRefCount(assetName);
        }
    }

    /// <summary>
    /// With force, the count always drops, can go negative, and an unknown name is recorded as -1.
    /// Without force, only positive counts drop and unknown names are ignored.
    /// </summary>
    public void RemoveAssetRefCount(string assetName, bool force = true)
    {
        if (assetName == null)
        {
            Debug.LogError("RemoveAssetRefCount assetName=null");
            return;
        }

        if (assetRefCount.ContainsKey(assetName))
        {
            if (force || assetRefCount[assetName] > 0)
            {
                assetRefCount[assetName]--;
            }
        }
        else if (force)
        {
            assetRefCount.Add(assetName, -1);
        }
    }

    /// <summary>
    /// Removes from assets every name with count zero or below and logs negative counts. The count
    /// entry itself stays, so a later AddAsset adds to the leftover value.
    /// </summary>
    public void ClearNoRefAsset()
    {
        foreach (string assetName in assetRefCount.Keys)
        {
            if (assetRefCount[assetName] <= 0)
            {
                if (assetRefCount[assetName] < 0)
                {
                    Debug.LogError("CheckAssetRefCount: " + assetName + " RefCount=" + assetRefCount[assetName]);
                }
                assets.Remove(assetName);
            }
        }
    }

    /// <summary>
    /// Asks Unity to unload unreferenced assets and forces a GC. The progress counters reset only
    /// when no queue worker is running.
    /// </summary>
    static public void ClearAsset()
    {
        Resources.UnloadUnusedAssets();
        System.GC.Collect();

        if (isLoadingAsset)
        {
            Debug.LogError("ClearAsset Error: load asset is not over.");
        }
        else
        {
            loadingAssetCount = loadingAssetDoneCount = 0;
        }
    }

    /// <summary>
    /// Same unload-and-collect as ClearAsset, but it never touches the progress counters.
    /// </summary>
    public static void CheckIfInLoading_GC()
    {
        Resources.UnloadUnusedAssets();
        System.GC.Collect();
    }
}
