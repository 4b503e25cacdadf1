/*
 * Scene loading runs as a per-frame state machine: the static loadState picks which method Update
 * calls, and the static loadingStep counts sub-steps inside the current state, set back to 0 on
 * every state change. StartLoad begins the full path DESTROY_OLD, LOAD_LEVEL, LOAD_ASSETS, FINISH,
 * then IDLE, and pushes a percentage to the loading panel along the way. FastLoad waits for
 * pending asset loads, then releases, destroys and starts the level within one frame. Many
 * sub-steps poll an outside condition and repeat every frame until it holds.
 */
using System;
using Df;
using FastBuf;
using StaticData;
using UnityEngine;

/*  场景加载管理器
    场景加载状态机 */

public enum LoadState
{
    /// <summary>
    /// LS_IDLE is the only state in which Update does nothing and IsLoading returns false.
    /// </summary>
    LS_IDLE = 0,
    LS_DESTROY_OLD,
    LS_LOAD_LEVEL,
    LS_LOAD_ASSETS,
    LS_FINISH,
    LS_FASTLOAD
}

public class LoadingManager : MonoBehaviour
{
    /// <summary>
    /// Seconds since StartLoad after which step 5 of LoadAssets tells PreLoadInHeros to stop
    /// waiting.
    /// </summary>
    private const float NET_MESSAGE_WAIT_TIME_MAX = 5.0f;
    public static LoadState loadState = LoadState.LS_IDLE;
    private string targetLevelName;
    private InstanceMark[] _marks;
    /// <summary>
    /// Shared sub-step counter: each state method reads it, and the coroutine callback and the
    /// state methods advance it.
    /// </summary>
    public static int loadingStep;
    public Texture2D fadeTexture_beauty;

    //计算loading负载时间
    private float loadingStartTime;

    /// <summary>
    /// Set in Awake, so GetInstance returns null before any instance has awoken and the last awoken
    /// instance afterwards.
    /// </summary>
    private static LoadingManager _instance;

    void Awake()
    {
        _instance = this;
    }

    public static LoadingManager GetInstance()
    {
        return _instance;
    }

    public static bool IsLoading()
    {
        return loadState != LoadState.LS_IDLE;
    }

    // Update is called once per frame
    void Update()
    {

        switch (loadState)
        {
            case LoadState.LS_IDLE:
                break;
            case LoadState.LS_DESTROY_OLD:
                DestroyOld();
                break;
            case LoadState.LS_LOAD_LEVEL:
                LoadLevel();
                break;
            case LoadState.LS_LOAD_ASSETS:
                LoadAssets();
                break;
            case LoadState.LS_FINISH:
                Finish();
                break;
            case LoadState.LS_FASTLOAD:
                FastLoad();
                break;
        }

    }

    #region 快速加载进入核心流程

    /// <summary>
    /// 过度Loading界面
    /// </summary>
    public void FastLoad()
    {
        // Storing this state makes Update call FastLoad again each frame until asset loading is
        // over.
        loadState = LoadState.LS_FASTLOAD;

        if (!AssetBundleLoader.IsLoadAssetOver())
        {
            return;
        }

        // Begin and Finish read targetLevelName, which only StartLoad assigns, so it still holds
        // the name from the last StartLoad.
        Begin();
        // The manager for the previous state is released before the old scene objects are
        // destroyed.
        LevelManagerBase lvlMgr = Main.GetInstance().GetLevelManager(Main.prevState);
        if (lvlMgr != null)
            lvlMgr.Release(true);
        DestroyOldLevel();

        AssetBundleLoader.ClearAsset();

        Main.OpenChangeScenePanel();
        Main.GetLevelManager().StartLevel();

        // Finish is called directly, so the state returns to idle in the same frame the load
        // completes.
        Finish();
    }

    #endregion

    #region 切换场景加载流程

    /// <summary>
    /// 进入核心流程
    /// </summary>
    /// <param name="levelName"></param>
    public void StartLoad(string levelName)
    {
        // Start of the timeout window checked in LoadAssets step 5.
        loadingStartTime = Time.realtimeSinceStartup;
        //初始相关参数
        targetLevelName = levelName;
        Begin();
        UILoadingPanel.Show(true);
        UpdateLoadingProgress(0, 3);
        // The state and step set here are acted on from the next Update.
        loadState = LoadState.LS_DESTROY_OLD;
        loadingStep = 0;
    }



    /// <summary>
    /// 加载开始前的准备工作
    /// </summary>
    private void Begin()
    {
        //1.判定是否需要显示指引提示
        if (targetLevelName.Contains("City"))
        {
            BeginnersGuideLogic.ProcessEvent(EmGuideEvent.LoadingStart, 1);
        }
        else if (targetLevelName.Contains("Battle"))
        {
            BeginnersGuideLogic.ProcessEvent(EmGuideEvent.LoadingStart, Main.waveID);
        }


        Main.GetInstance().CreateLevelManager();
    }

    /// <summary>
    /// Passed to the LoadLevel coroutines; each one that completes adds one step.
    /// </summary>
    private void CallBackLoadDone()
    {
        loadingStep++;
    }

    /// <summary>
    /// 更新Loading界面显示进度
    /// </summary>
    /// <param name="nTo"></param>
    private void UpdateLoadingProgress(int nFrom, int nTo)
    {
        UILoadingPanel.UpdateLoadingPercent(nFrom, nTo);
    }

    private void DestroyOld()
    {
        switch (loadingStep)
        {
            // Waits here until earlier asset loads are over.
            case 0:
                UpdateLoadingProgress(4, 4);
                if (AssetBundleLoader.IsLoadAssetOver())
                {
                    loadingStep++;
                }
                break;
            case 1:
                UpdateLoadingProgress(5, 7);
                Main.GetInstance().DestroyLevelManager();
                DestroyOldLevel();
                loadingStep++;
                break;
            // Destroy takes effect at the end of a frame, so LevelInfo.instance can stay non-null
            // for at least one more call.
            case 2:
                UpdateLoadingProgress(8, 10);
                if (LevelInfo.instance == null)
                {
                    loadingStep++;
                }
                break;
            case 3:
                UpdateLoadingProgress(11, 11);
                //只切换场景加载信息
                loadState = LoadState.LS_LOAD_LEVEL;
                AssetBundleLoader.ClearAsset();
                loadingStep = 0;
                break;
        }
    }

 
    /// <summary>
    /// 销毁上一场景
    /// </summary>
    public void DestroyOldLevel()
    {
        if (AtlasCenter.GetInstance())
        {
            AtlasCenter.GetInstance().Release();
        }

        AudioMgr.ClearAudioMgr();
        if (LevelInfo.instance != null)
        {
            Transform itr = LevelInfo.instance.transform;
            // Walks up to the root, so the whole hierarchy that contains LevelInfo is destroyed.
            while (itr.parent != null)
            {
                itr = itr.parent;
            }
            Destroy(itr.gameObject);
        }
    }

    private void LoadLevel()
    {
        UpdateLoadingProgress(12, 18);
        // Step 0 starts the loads. With a manifest load, the step becomes 1, and the two callbacks
        // bring it to 3. Without one, the step becomes 2, and the scene callback brings it to 3.
        // Steps 1 and 2 only wait.
        if (loadingStep == 0)
        {
            //加载新场景
            StartCoroutine(AssetBundleLoader.GetInstance().LoadScene(targetLevelName, CallBackLoadDone));
            // The manifest is fetched only when UI comes from asset bundles and no manifest is
            // loaded yet.
            if (AssetBundlePath.isLoadUIFromAssetBundle && AssetBundleLoader.uiAssetBundleManifest == null)
            {
                StartCoroutine(AssetBundleLoader.GetInstance().LoadAssetbundleManifest(CallBackLoadDone));
            }
            else
            {
                loadingStep++;
            }
            loadingStep++;
        }
        else if (loadingStep == 3)
        {
            loadState = LoadState.LS_LOAD_ASSETS;
            loadingStep = 0;
        }
    }

    private void LoadAssets()
    {
        switch (loadingStep)
        {
            case 0:
                UpdateLoadingProgress(20, 20);
                //开始写入新场景需要的数据
                Main.GetLevelManager().InitializeLevel();
                AssetBundleLoader.ClearScene();
                Main.GetLevelManager().GetMainFilesToBeDownload();
                loadingStep++;

                break;
            case 1:
                UpdateLoadingProgress(21, 21);
                Main.GetLevelManager().InitLevelAttData();
                loadingStep++;

                break;
            case 2:
                UpdateLoadingProgress(22, 22);
                Main.GetLevelManager().LoadSoundFile();
                loadingStep++;

                break;
            case 3:
                UpdateLoadingProgress(23, 23);
                Main.GetLevelManager().PreLoadEnemeys();
                loadingStep++;

                break;
            case 4:
                UpdateLoadingProgress(24, 24);
                Main.GetLevelManager().PreLoadNewGuideHeros();
                loadingStep++;
                break;
            case 5:
                //npc资源预加载匹配资源进度
                UpdateLoadingProgress(25, 50);
                //设置等待超时时间，开启强制中断
                if (Main.GetLevelManager().PreLoadInHeros(Time.realtimeSinceStartup - loadingStartTime > NET_MESSAGE_WAIT_TIME_MAX))
                {
                    loadingStep++;
                }

                break;
            case 6:
                //加载英雄完成资源预加载进度
                int nPercent = (int)(30 + 70 * AssetBundleLoader.LoadAssetProgress());
                UpdateLoadingProgress(nPercent, nPercent);

                if (AssetBundleLoader.IsLoadAssetOver())
                {
                    loadingStep++;
                }

                break;
            case 7:
                UpdateLoadingProgress(100, 100);
                Main.GetLevelManager().StartLevel();

                // The forced collection runs once, after StartLevel, before waiting on
                // StartLevelOver.
                System.GC.Collect();
                loadingStep++;

                break;
            case 8:
                // Polls each frame; the panel is hidden only once the level manager reports start
                // over.
                if (Main.GetLevelManager().StartLevelOver())
                {
                    Main.OpenChangeScenePanel();
                    UILoadingPanel.Hide();
                    loadState = LoadState.LS_FINISH;
                    loadingStep = 0;
                }

                break;
        }
    }

    #endregion

    private void Finish()
    {
        // The state goes back to idle before the guide events run, so IsLoading is false for them.
        loadState = LoadState.LS_IDLE;
        loadingStep = 0;

        if (targetLevelName.Contains("City"))
        {
            BeginnersGuideLogic.ProcessEvent(EmGuideEvent.LoadingFinish, 1);
        }
        else if (targetLevelName.Contains("Battle"))
        {
            BeginnersGuideLogic.ProcessEvent(EmGuideEvent.LoadingFinish, Main.waveID);
        }

        // Horn panel TV notices are added with null only outside battle.
        if (!Main.IsInBattle())
        {
            UIPlayerHornPanel.AddTVNotice(null);
            UISystemHornPanel.AddTVNotice(null);
        }
    }
}
