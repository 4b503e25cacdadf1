/*
 * Runs the infinite tower scene, showing up to three boss models on tower marks loaded
 * asynchronously from asset bundles. loadingBosses holds one pending-load bit per slot.
 * OnModelLoaded clears that bit, instantiates the model and sets a bit in setModeGrayFlag, which
 * Update consumes one slot per frame to gray or colour each throne. bossAssetBundleNames records
 * loaded bundles so their reference counts can be dropped on rebuild and on Release. BackToCity
 * cancels loading, and Update switches to the city once the loader is idle.
 */
using UnityEngine;
using System.Collections.Generic;

public class LevelManagerInfiniteTower : LevelManagerBase
{
    /// <summary>
    /// Bit i is set while slot i is loading. Pending slots 0 and 2 give 5, which CreateBosses logs
    /// in binary as 101.
    /// </summary>
    private int loadingBosses = 0;

    /// <summary>
    /// Three slots match the three fixed load callbacks A, B and C.
    /// </summary>
    GameObject[] bossModelList = new GameObject[3];
    string[] bossAssetBundleNames = new string[3];

    /// <summary>
    /// Set by BackToCity. Update performs the scene switch once asset loading is over.
    /// </summary>
    private bool isBackToCity = false;

    public static LevelManagerInfiniteTower instance;

    void Awake()
    {
        instance = this;
    }

    void OnDestroy()
    {
        instance = null;
    }

    public override void InitUIPanel()
    {
        if (UIPanelManagerMainCity.GetInstance() != null)
        {
            UIPanelManagerMainCity.GetInstance().Release();
        }

        UIPanelManagerBattle.SetUIActive(false);
        UIPanelManagerLogin.SetUIActive(false);
        UIPanelManagerMainCity.SetUIActive(true);
        UIPanelManagerClub.SetUIActive(false);
    }

    public override void Release(bool half = false)
    {
        base.Release(half);
        // The static handle is cleared here as well as in OnDestroy.
        instance = null;

        ReleaseBossAssetBundleRef();
    }

    void ReleaseBossAssetBundleRef()
    {
        // Each recorded bundle drops one reference and its entry is nulled, so repeated calls do
        // not drop it twice. Unused assets are unloaded afterwards.
        for (int i = 0; i < bossAssetBundleNames.Length; i++)
        {
            if (bossAssetBundleNames[i] != null)
            {
                AssetBundleLoader.GetInstance().RemoveAssetRefCount(bossAssetBundleNames[i]);
                bossAssetBundleNames[i] = null;
            }
        }
        Resources.UnloadUnusedAssets();
    }

    public override void StartLevel()
    {
        InfiniteTowerDataCenter.isGoingToFight = false;
        AudioMgr.PlayBackGround(100005);
        UIPanelManagerMainCity.GetInstance().OpenPanel("InfiniteTowerPanel");
        InfiniteTowerDataCenter.CreateBossModels();
    }

    /// <summary>
    /// Bitmask of slots whose freshly instantiated model still needs its gray state. OnModelLoaded
    /// sets a bit and Update clears it.
    /// </summary>
    int setModeGrayFlag = 0;

    public void Update()
    {
        if (setModeGrayFlag > 0)
        {
            int index = 0;
            // The lowest set bit wins, so a flag of 6 (binary 110) picks index 1. If that slot's
            // model is still null, the bit stays set and the slot is retried next frame.
            if ((setModeGrayFlag & 1) == 1)
                index = 0;
            else if ((setModeGrayFlag & 2) == 2)
                index = 1;
            else if ((setModeGrayFlag & 4) == 4)
                index = 2;

            if (bossModelList[index] != null)
            {
                setModeGrayFlag &= ~(1 << index);
                // A slot stays in colour only when index + 1 equals climbInfo.pass. With pass 2,
                // slot 1 is coloured and slots 0 and 2 are grayed.
                SetModelGray(!(index + 1 == InfiniteTowerDataCenter.climbInfo.pass), index);
            }
        }

        // Once the loader reports nothing pending, the method closes the tower panel, queues the
        // entrance panel with 1 and starts the city scene.
        if (isBackToCity && AssetBundleLoader.IsLoadAssetOver())
        {
            isBackToCity = false;
            UIPanelManagerMainCity.GetInstance().ClosePanel("InfiniteTowerPanel", true);
            Main.SetChangeScenePanel("CompetitiveEntranceUIpanel", 1);
            Main.StartCityScene();
        }
    }

    /// <summary>
    /// Refuses to run while any load is pending. Otherwise it destroys existing models and drops
    /// their bundle references, then follows climbInfo. A lastresult of 0 or an allPass of 1 hides
    /// every throne, which is each mark's parent. Any other state shows the thrones and loads
    /// models for the remaining floors.
    /// </summary>
    public void CreateBosses()
    {
        if (loadingBosses > 0)
        {
            Debug.Log("bosses is creating: " + System.Convert.ToString(loadingBosses, 2));
            return;
        }

        for (int i = 0; i < bossModelList.Length; i++)
        {
            if (bossModelList[i] != null)
            {
                Object.Destroy(bossModelList[i]);
                bossModelList[i] = null;
            }
        }

        ReleaseBossAssetBundleRef();

        if (towerMarkList == null)
        {
            Debug.LogError("There is no towerMarks to show bosses");
            return;
        }

        if (InfiniteTowerDataCenter.climbInfo.lastresult == 0)// 开始挑战
        {
            foreach (TowerMark tower in towerMarkList)
            {
                tower.transform.parent.gameObject.SetActive(false);
            }
            return;
        }
        else
        {
            foreach (TowerMark tower in towerMarkList)
            {
                tower.transform.parent.gameObject.SetActive(true);
            }
            if (InfiniteTowerDataCenter.climbInfo.allPass == 1)
            {
                foreach (TowerMark tower in towerMarkList)
                {
                    tower.transform.parent.gameObject.SetActive(false);
                }
                return;
            }
            List<Pass> passRoles = InfiniteTowerDataCenter.floorInfo.passRoleList;

            if (passRoles.Count > 0)
            {
                for (int i = 0; i < towerMarkList.Count && i < passRoles.Count; i++)
                {
                    // Slots below the current pass are skipped. With pass 2, i = 0 is skipped
                    // because 2 > 1, and slots 1 and 2 load. The loop is bounded by both the mark
                    // count and the pass-role count.
                    if (InfiniteTowerDataCenter.climbInfo.pass > i + 1)
                        continue;

                    HeroTemplateVO hero = StaticDataCenter.GetHeroTemplate(passRoles[i].passRole);
                    if (hero != null)
                    {
                        LoadModel(hero.model, i);
                    }
                }
            }
        }
    }

    public void LoadModel(int modelID, int index)
    {
        // Model IDs of zero or below, or an empty bundle name, start nothing. The pending bit is
        // set before the load is requested.
        if (modelID > 0)
        {
            string assetBundleName = InstanceMarkManager.GetAssetBundleNameByResourseId(modelID);
            if (!string.IsNullOrEmpty(assetBundleName))
            {
                loadingBosses |= (1 << (index & 31));
                if (index == 0)
                {
                    AssetBundleLoader.GetInstance().LoadAsset(assetBundleName, OnBossAModelLoaded);
                }
                if (index == 1)
                {
                    AssetBundleLoader.GetInstance().LoadAsset(assetBundleName, OnBossBModelLoaded);
                }
                if (index == 2)
                {
                    AssetBundleLoader.GetInstance().LoadAsset(assetBundleName, OnBossCModelLoaded);
                }
            }
        }
    }

    public void OnBossAModelLoaded(string assetName)
    {
        OnModelLoaded(0, assetName);
    }

    public void OnBossBModelLoaded(string assetName)
    {
        OnModelLoaded(1, assetName);
    }

    public void OnBossCModelLoaded(string assetName)
    {
        OnModelLoaded(2, assetName);
    }

    public void OnModelLoaded(int index, string assetName)
    {
        // A load that completes outside the tower is logged and nothing is instantiated.
        if (!Main.IsInTower())
        {
            Debug.LogError("InfinteTower: model is loaded, but it's not in tower now !!!");
            return;
        }

        // The pending bit is cleared and the bundle name recorded before the asset lookup, so the
        // reference is released later even when the asset is missing.
        loadingBosses &= ~(1 << (index & 31));
        bossAssetBundleNames[index] = assetName;

        if (AssetBundleLoader.assets.ContainsKey(assetName))
        {
            Object obj = AssetBundleLoader.assets[assetName];
            GameObject boss = Object.Instantiate(obj) as GameObject;
            // The model is parented to its mark with its local transform reset, so it sits exactly
            // at the mark's origin.
            boss.transform.parent = towerMarkList[index].transform;
            boss.transform.localPosition = Vector3.zero;
            boss.transform.localRotation = Quaternion.identity;
            boss.transform.localScale = Vector3.one;
            bossModelList[index] = boss;
            setModeGrayFlag |= (1 << (index & 31));

            // Inactive children are included because of the true argument. Only artifacts of grade
            // 0 stay active.
            ArtifactGrade[] artifacts = boss.GetComponentsInChildren<ArtifactGrade>(true);

            foreach (ArtifactGrade artifact in artifacts)
            {
                if (artifact.artifactGrade == 0)
                {
                    artifact.gameObject.SetActive(true);
                }
                else
                {
                    artifact.gameObject.SetActive(false);
                }
            }
        }
        else
        {
            Debug.LogError(gameObject.name + " assets not ContainsKey " + assetName);
        }
    }

    /// <summary>
    /// Out-of-range or empty slots are ignored. The throne is the model's grandparent, meaning the
    /// mark's parent. Every skinned and plain renderer under it gets _IsGray set on its first
    /// material: 2 when gray, 0 otherwise. The boss model, being a child of the throne, is
    /// included. Graying also hides the throne's particle systems, while colouring adds a ModelPose
    /// and starts pose 'A'.
    /// </summary>
    public void SetModelGray(bool gray, int bossIndex)
    {
        if (bossIndex >= bossModelList.Length || bossIndex < 0)
        {
            return;
        }

        if (bossModelList[bossIndex] == null)
        {
            return;
        }

        //设置宝座黑白
        float isGray = 0f;
        if (gray)
            isGray = 2f;

        Transform throneTransform = bossModelList[bossIndex].transform.parent.parent;

        SkinnedMeshRenderer[] skinRenderers = throneTransform.GetComponentsInChildren<SkinnedMeshRenderer>();
        foreach (SkinnedMeshRenderer skin in skinRenderers)
        {
            skin.materials[0].SetFloat("_IsGray", isGray);
        }

        MeshRenderer[] meshRenderers = throneTransform.GetComponentsInChildren<MeshRenderer>();
        foreach (MeshRenderer mesh in meshRenderers)
        {
            mesh.materials[0].SetFloat("_IsGray", isGray);
        }

        if (gray)
        {
            //隐藏宝座特效
            ParticleSystem[] specialEff = throneTransform.GetComponentsInChildren<ParticleSystem>();
            foreach (ParticleSystem particle in specialEff)
            {
                particle.gameObject.SetActive(false);
            }
        }
        else
        {
            ModelPose mp = bossModelList[bossIndex].AddComponent<ModelPose>();
            mp.StartModelPos('A');
        }
    }

    /// <summary>
    /// Pending loads are cancelled here. The actual scene change waits in Update until the loader
    /// is idle.
    /// </summary>
    public void BackToCity()
    {
        AssetBundleLoader.CancelLoadAsset();
        isBackToCity = true;
    }
}
