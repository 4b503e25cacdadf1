/*
 * Drives a boss selection scene. It switches the UI over to the Warhighest panel set and loads one
 * boss model per entry of the current week's list into the carousel slots of EnhanceShow, tracking
 * the loads in a bitmask. Each finished load places its model and queues it for a gray pass in
 * Update. When the last load lands, a default selection is made. Clicks go through SelectedOnLevel
 * and ClickOneLevel, which share the static selectedIndex, and BackToCity leaves the scene change
 * to Update until the asset loader is idle.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class LevelManagerWarhighest : LevelManagerBase
{
	/// <summary>
	/// Set in Awake, and cleared both in OnDestroy and in Release.
	/// </summary>
	public static LevelManagerWarhighest instance = null;
	
    /// <summary>
    /// Seven slots, one for each boss callback in LoadModel; a slot's model and bundle name are
    /// filled together in OnModelLoaded.
    /// </summary>
    private GameObject[] bossModelList = new GameObject[7];
    /// <summary>
    /// Holds the bundle name for each slot so that ReleaseBossAssetBundleRef drops exactly one
    /// reference per load that finished; null means there is nothing to release.
    /// </summary>
    private string[] bossAssetBundleNames = new string[7];

    private bool isBackToCity;

    /// <summary>
    /// Bit i is set while slot i is loading. CreateBosses refuses to start while any bit is set,
    /// and OnModelLoaded treats zero as all loads finished.
    /// </summary>
    private int loadingBosses = 0;

    private WarhighestPveUIpanel warhighestmainPanel;
    /// <summary>
    /// Bit i is set once slot i's model exists; Update clears it after applying the gray state that
    /// depends on the bean's isOpen.
    /// </summary>
    private int setModeGrayFlag = 0;

    /// <summary>
    /// Static, so it survives between instances of this manager; ClickOneLevel compares against it
    /// to detect a second click on the slot already selected.
    /// </summary>
    private static int selectedIndex = 0;

	private void Awake()
	{
		instance = this;
	}
	
	private void OnDestroy()
	{
		instance = null;
	}
	
	/// <summary>
	/// Releases the main-city and battle panel managers when they exist, hides every other UI root
	/// and shows only the Warhighest one. The main panel is cached because SelectedOnLevel calls
	/// into it, so this must run before any selection.
	/// </summary>
	public override void InitUIPanel()
	{
		if(UIPanelManagerMainCity.GetInstance() != null)
		{
			UIPanelManagerMainCity.GetInstance().Release();
		}
		if(UIPanelManagerBattle.GetInstance() != null)
		{
			UIPanelManagerBattle.GetInstance().Release();
		}
        UIPanelManagerBattle.SetUIActive(false);
        UIPanelManagerLogin.SetUIActive(false);
        UIPanelManagerMainCity.SetUIActive(false);
        UIPanelManagerClub.SetUIActive(false);
        UIPanelManagerWarhighest.SetUIActive(true);
        warhighestmainPanel = UIPanelManagerWarhighest.GetInstance().OpenPanel("WarHighestPveUIpanel") as WarhighestPveUIpanel;

    }

    public override void Release(bool half = false)
    {
        base.Release(half);
        instance = null;

        ReleaseBossAssetBundleRef();
    }

    /// <summary>
    /// Each recorded name gets one RemoveAssetRefCount and is then nulled, so a second call does
    /// nothing for that slot; UnloadUnusedAssets afterwards lets Unity free what is no longer
    /// referenced.
    /// </summary>
    void ReleaseBossAssetBundleRef()
    {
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
        AudioMgr.PlayBackGround(100005);

        Debug.Log("open main panel here");

        // Selection and gray state follow asynchronously from OnModelLoaded and Update once the
        // loads started here finish.
        CreateBosses();
	}

    public void Update()
    {
        // Handles only the lowest pending slot per frame; the flag clears only once that slot's
        // model exists and is shown (the choose panel hides the carousel), so other pending slots
        // wait behind it.
        if (setModeGrayFlag > 0)
        {
            int bossIndex = 0;
            if ((setModeGrayFlag & 0x1) == 1)
            {
                bossIndex = 0;
            }
            else if ((setModeGrayFlag & 0x2) == 2)
            {
                bossIndex = 1;
            }
            else if ((setModeGrayFlag & 0x4) == 4)
            {
                bossIndex = 2;
            }
            else if ((setModeGrayFlag & 0x8) == 8)
            {
                bossIndex = 3;
            }
            else if ((setModeGrayFlag & 0x16) == 16)
            {
                bossIndex = 4;
            }
            else if ((setModeGrayFlag & 0x32) == 32)
            {
                bossIndex = 5;
            }
            else if ((setModeGrayFlag & 0x64) == 64)
            {
                bossIndex = 6;
            }
            // With the flag at 0b101, slot 0 is handled first and leaves 0b100, and slot 2 follows
            // on a later frame. The model is grayed when this week's bean at the same index has
            // isOpen 0; otherwise it gets its pose and animation.
            if (bossModelList[bossIndex] != null && bossModelList[bossIndex].activeInHierarchy)
            {
                setModeGrayFlag = setModeGrayFlag & ~(1 << bossIndex);
                List<WarhighestBean> beanList = WarhighestDataCenter.GetCurweekend();
                SetModelGray(beanList[bossIndex].isOpen == 0,bossIndex);
            }
        }

        // BackToCity only raises the flag, so the scene switch waits here until the loader reports
        // nothing outstanding. It runs once, because the flag is cleared first.
        if (isBackToCity && AssetBundleLoader.IsLoadAssetOver())
        {
            this.isBackToCity = false;

            Debug.Log("close main panel here");

            Main.SetChangeScenePanel("CompetitiveEntranceUIpanel", 1); 
            Main.StartCityScene();
        }
    }

    public void CreateBosses()
    {
        // A second call while loads are pending is ignored. The log prints the mask in binary,
        // e.g. 5 becomes 101 for slots 0 and 2.
        if (loadingBosses > 0)
        {
            Debug.Log("bosses is creating: " + Convert.ToString(loadingBosses, 2));
            return;
        }
        // Existing models are destroyed and their bundle references dropped before reloading, so
        // repeated calls do not stack models in a slot.
        for (int i = 0; i < bossModelList.Length; i++)
        {
            if (bossModelList[i] != null)
            {
                GameObject.Destroy(bossModelList[i]);
                bossModelList[i] = null;
            }
        }
        ReleaseBossAssetBundleRef();

        // Models are parented under EnhanceShow's slots, so nothing is loaded when it has none.
        if (EnhanceShow.instance == null || EnhanceShow.instance.modelList.Count == 0)
        {
            Debug.LogError("There is no model pos to show bosses");
            return;
        }

        List<WarhighestBean> beanList = WarhighestDataCenter.GetCurweekend();
        if (beanList.Count > 0)
        {
            // The slot count is capped by both the week's bean count and the carousel size; a bean
            // whose boss has no monster template leaves its slot empty.
            for (int i = 0; i < beanList.Count && i < EnhanceShow.instance.modelList.Count; i++)
            {
                MonsterTemplateVO monsterTemplate = MonsterTemplateVODataCenter.GetTemplateVO(beanList[i].bossId);
                if (monsterTemplate != null)
                {
                    LoadModel(monsterTemplate.model, i);
                }
            }
        }
    }
	
	public void LoadModel(int modelID,int index)
	{
		// Non-positive model IDs, and IDs without a bundle name, start no load and set no bit.
		if(modelID <= 0)
		{
			return;
		}
		
		string assetBundleName = InstanceMarkManager.GetAssetBundleNameByResourseId(modelID);
		if(!string.IsNullOrEmpty(assetBundleName))
		{
            // The bit is set before LoadAsset is called, so even a callback that arrives at once
            // finds it set and clears it.
            loadingBosses |= 1 << (index & 31);
            // Each slot needs its own callback because LoadFileFinish passes only the asset name;
            // index must be 0 to 6 to pick one of these seven.
            AssetBundleLoader.LoadFileFinish[] method = new AssetBundleLoader.LoadFileFinish[] {OnBossAModelLoaded, OnBossBModelLoaded, OnBossCModelLoaded,
				OnBossDModelLoaded, OnBossEModelLoaded, OnBossFModelLoaded,OnBossGModelLoaded};
            AssetBundleLoader.GetInstance().LoadAsset(assetBundleName, method[index]);
		}
	}
	
	public void OnBossAModelLoaded(string assetName)
	{
		OnModelLoaded(0,assetName);
	}

    public void OnBossBModelLoaded(string assetName)
	{
		OnModelLoaded(1,assetName);
	}

    public void OnBossCModelLoaded(string assetName)
	{
		OnModelLoaded(2,assetName);
	}

    public void OnBossDModelLoaded(string assetName)
	{
		OnModelLoaded(3,assetName);
	}

    public void OnBossEModelLoaded(string assetName)
	{
		OnModelLoaded(4,assetName);
	}

    public void OnBossFModelLoaded(string assetName)
    {
        OnModelLoaded(5, assetName);
    }

    public void OnBossGModelLoaded(string assetName)
    {
        OnModelLoaded(6, assetName);
    }

    public void OnModelLoaded(int index,string assetName)
	{
        // The bit is cleared and the name recorded even when the asset is missing, so a failed
        // slot neither blocks CreateBosses nor escapes the reference release.
        loadingBosses &= ~(1 << (index & 31));
        bossAssetBundleNames[index] = assetName;
		if(AssetBundleLoader.assets.ContainsKey(assetName))
		{
			UnityEngine.Object assetObj = AssetBundleLoader.assets[assetName];
			GameObject modelObj = UnityEngine.Object.Instantiate(assetObj) as GameObject;
			// Placed under the carousel slot with zero offset and rotation, at twice the size.
			modelObj.transform.parent = EnhanceShow.instance.modelList[index].myTrans;
			modelObj.transform.localPosition = Vector3.zero;
			modelObj.transform.localRotation = Quaternion.identity;
            modelObj.transform.localScale = new Vector3(2,2,2);
			bossModelList[index] = modelObj;
            // Queues the gray pass in Update, which waits for the model to be active.
            setModeGrayFlag |= 1 << (index & 31);

            // Passing true includes inactive children, so only grade-0 ArtifactGrade objects end
            // up active whatever their starting state.
            ArtifactGrade[] artifactGradeList = modelObj.GetComponentsInChildren<ArtifactGrade>(true);
			foreach(ArtifactGrade item in artifactGradeList)
			{
				if(item.artifactGrade == 0)
				{
					item.gameObject.SetActive(true);
				}
				else
				{
					item.gameObject.SetActive(false);
				}
			}

            //如果最后一个载完，设置默认选中
            if(loadingBosses == 0)
            {
                // curEnterLevelID is 1-based while slots are 0-based. Level 3 recenters the
                // carousel on slot 2 and opens the choose panel for it; with no level entered,
                // slot 0 is selected.
                if (WarhighestDataCenter.curEnterLevelID > 0)
                {
                    EnhanceShow.instance.ReSetPosition(WarhighestDataCenter.curEnterLevelID - 1);
                    UIPanelManagerWarhighest.GetInstance().OpenPanel("WarHighestChoosePanel", WarhighestDataCenter.curEnterLevelID - 1);
                }
                else
                {
                    SelectedOnLevel(0);
                }
            }
		}
		else
		{
			Debug.LogError(gameObject.name +" assets not ContainsKey "+assetName);
		}
	}

	public void BackToCity()
	{
		// Pending loads are cancelled first so that the IsLoadAssetOver check in Update can pass.
		AssetBundleLoader.CancelLoadAsset();
		
		isBackToCity = true;
	}
	
	public void SetModelGray(bool gray, int bossIndex)
	{
		// Slots out of range or not yet loaded are ignored.
		if(bossIndex >= bossModelList.Length || bossIndex < 0)
		{
			return;
		}
		
		if(bossModelList[bossIndex] == null)
		{
			return;
		}
		
		// _IsGray gets 2 to gray the model and 0 otherwise, set only on the first material of each
		// renderer.
		float isGray = 0;
		if(gray)
		{
			isGray = 2;
		}
		
		Transform bossT = bossModelList[bossIndex].transform;

		SkinnedMeshRenderer[] skinMeshArray = bossT.GetComponentsInChildren<SkinnedMeshRenderer>();
		foreach(SkinnedMeshRenderer item in skinMeshArray)
		{
			item.materials[0].SetFloat("_IsGray", isGray);
		}
		
		MeshRenderer[] meshArray = bossT.GetComponentsInChildren<MeshRenderer>();
		foreach(MeshRenderer item in meshArray)
		{
			item.materials[0].SetFloat("_IsGray", isGray);
		}
		
		// Graying also hides particle objects and stops the animation, so it no longer plays by
		// itself; ungraying adds a ModelPose, starts pose 'A' and plays the animation.
		if(gray)
		{
			ParticleSystem[] particles = bossT.GetComponentsInChildren<ParticleSystem>();
			foreach(ParticleSystem item in particles)
			{
				item.gameObject.SetActive(false);
			}
			bossModelList[bossIndex].GetComponentInChildren<Animation>().playAutomatically = false;
			bossModelList[bossIndex].GetComponentInChildren<Animation>().Stop();
		}
		else
		{
			ModelPose modelPose = bossModelList[bossIndex].AddComponent<ModelPose>();
			modelPose.StartModelPos('A');
			bossModelList[bossIndex].GetComponentInChildren<Animation>().Play();
		}
	}
	
	//跳转到怪物介绍界面
	public void SelectedOnLevel(int index)
    {
        // The bean lookup can return null; then only the index is recorded, and the panel keeps
        // its previous level info.
        WarhighestBean bean=WarhighestDataCenter.GetWarhighestLevelDataByIndex(index);

        if (bean != null)
        {
            warhighestmainPanel.SetCurLevelInfo(bean.levelId);
        }
        selectedIndex = index;
    }

    /// <summary>
    /// Acts only when the clicked slot is already selected, so a click on any other slot does
    /// nothing here.
    /// </summary>
    public void ClickOneLevel(int index)
    {
        if (index == selectedIndex)
        {
            Debug.Log("点击的是选中的关卡");
            //打开阵容选择界面
            WarhighestBean bean = WarhighestDataCenter.GetWarhighestLevelDataByIndex(selectedIndex);

            if (bean != null)
            {
                // isOpen 1 opens the lineup panel; any other value shows a tip built from the
                // localized format and the bean's level ID.
                if (bean.isOpen == 1)
                {
                    UIPanelManagerWarhighest.GetInstance().OpenPanel("WarHighestChoosePanel", index);
                }
                else
                {
                    string str = string.Format(StormLocalization.Get("WARHIGHEST_OPENTIPS_WHATDAY"), MUtils.GetUPPERNum(bean.levelId));
                    UIPopTipsManager.PopText(str);
                }
            }
            else
            {
                // With no local data, sends the wave request with a 1-based level (slot 2 becomes
                // 3) and opens the choose panel right away.
                WarhighestCGMessage.CG_WarHighest_Wave(index + 1);

                UIPanelManagerWarhighest.GetInstance().OpenPanel("WarHighestChoosePanel", index);
            }
        }
    }
}
