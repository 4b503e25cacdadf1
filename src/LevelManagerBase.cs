/*
 * Base level controller that gathers the InstanceMark components under LevelInfo.instance into
 * typed lists, asks the asset bundle loader to load assets for background, interactive, decoration
 * and road-map marks, and builds each scene object in a load callback. InitializeLevel (via
 * CollectMark) has to run before GetMainFilesToBeDownload, because the download pass only walks
 * the lists that collection filled. Release gives back the reference counts for the loaded mark
 * lists and empties the collected lists; CollectMark only appends and never clears. Building input
 * goes through press and then click into a virtual handler, and hero and enemy lists are looked up
 * by actorInfo.myId.
 */
using UnityEngine;
using System;
using System.Collections.Generic;



public class LevelManagerBase : MonoBehaviour
{
    #region Variables
    protected NpcMark npcMark = null;
    protected BackgroundMark backGroundMark = null;
    protected UIPanelManagerBase panelManager = null;
    /// <summary>
    /// Holds the last object reported pressed, from OnBuildingPress until OnBuildingClick uses it.
    /// </summary>
    protected IrregularObject currentPressSceneObj = null;


    /// <summary>
    /// Heroes parked inactive under this manager by MoveHeroToPreload, so they can be found again
    /// by id.
    /// </summary>
    protected List<ActorAIBase> preloadList = new List<ActorAIBase>();
    protected List<ActorAIBase> heroList = new List<ActorAIBase>();
    protected List<ActorAIBase> enemyList = new List<ActorAIBase>();
    protected List<EndPointAI> endPointList = new List<EndPointAI>();
    protected List<EndPointMark> endMarkList = new List<EndPointMark>();
    protected List<InteractiveMark> interactiveList = new List<InteractiveMark>();
    protected List<DecorationMark> decorationList = new List<DecorationMark>();
    protected List<RoadMapMark> roadMapMarkList = new List<RoadMapMark>();
    public List<TowerMark> towerMarkList = new List<TowerMark>();
    #endregion

    public virtual void InitUIPanel() { }
    public virtual void InitLevelAttData() { }
    public virtual void StartLevel() { }
    public virtual bool StartLevelOver()
    {
        return true;
    }

    public virtual void LoadSoundFile() { }

    protected virtual void OnBuildingFunctionCall(EmBuildingName buldingName, int functionID) { }

    /// <summary>
    /// A release (isPress false) does not clear the stored object, so a later click still acts on
    /// the last object that was pressed.
    /// </summary>
    public void OnBuildingPress(IrregularObject obj, bool isPress)
    {
        if (isPress)
        {
            currentPressSceneObj = obj;
        }
    }

    public void OnBuildingClick()
    {
        if (currentPressSceneObj != null)
        {
            OnBuildingFunctionCall(currentPressSceneObj.buldingName, currentPressSceneObj.functionID);
            // Cleared after dispatch, so a second click without a new press does nothing.
            this.currentPressSceneObj = null;
        }
    }



    //清理
    public virtual void Release(bool half = false)
    {
        for (int i = 0; i < this.interactiveList.Count; ++i)
        {
            AssetBundleLoader.RemoveAssetRefCount(this.interactiveList[i]);
        }
        interactiveList.Clear();

        for (int i = 0; i < this.decorationList.Count; ++i)
        {
            AssetBundleLoader.RemoveAssetRefCount(this.decorationList[i]);
        }
        decorationList.Clear();

        for (int i = 0; i<this.roadMapMarkList.Count; ++i)
        {
            AssetBundleLoader.RemoveAssetRefCount(this.roadMapMarkList[i]);
        }
        roadMapMarkList.Clear();

        if (null != backGroundMark)
        {
            AssetBundleLoader.RemoveAssetRefCount(backGroundMark);
            backGroundMark = null;
        }
        npcMark = null;
        towerMarkList.Clear();
        endMarkList.Clear();
    }

    public virtual void InitializeLevel()
    {
        CollectMark();
    }

    public void CollectMark()
    {
        LevelInfo levelInfo = LevelInfo.instance;
        if (levelInfo == null)
        {
            return;
        }

        // Passing true also gathers marks on inactive children.
        InstanceMark[] scripts = levelInfo.GetComponentsInChildren<InstanceMark>(true);
        foreach (InstanceMark mark in scripts)
        {
            if (mark != null)
            {
                // The test is exact type equality, so subclasses of these mark types and any other
                // InstanceMark types are skipped. For the single npc and background fields, the
                // last match found wins.
                if (typeof(TowerMark) == mark.GetType())
                {
                    this.towerMarkList.Add(mark as TowerMark);
                }
                else if (typeof(NpcMark) == mark.GetType())
                {
                    npcMark = mark as NpcMark;
                }
                else if (typeof(InteractiveMark) == mark.GetType())
                {
                    this.interactiveList.Add(mark as InteractiveMark);
                }
                else if (typeof(BackgroundMark) == mark.GetType())
                {
                    backGroundMark = mark as BackgroundMark;
                }
                else if (typeof(DecorationMark) == mark.GetType())
                {
                    decorationList.Add(mark as DecorationMark);
                }
                else if (typeof(EndPointMark) == mark.GetType())
                {
                    this.endMarkList.Add(mark as EndPointMark);
                }
                else if (typeof(RoadMapMark) == mark.GetType())
                {
                    this.roadMapMarkList.Add(mark as RoadMapMark);
                }
            }
        }

    }

    public virtual void GetMainFilesToBeDownload()
    {
        // For each mark the bundle name is resolved first, then LoadAssetMark is given the
        // matching Instance*Marks method as the callback that builds the object.
        if (null != backGroundMark)
        {
            InstanceMarkManager.GetInstance().GetAssetBundleName(backGroundMark);
            AssetBundleLoader.GetInstance().LoadAssetMark(backGroundMark, InstanceBackgroundMarks);
        }
        for (int i = 0; i < interactiveList.Count; ++i)
        {
            InteractiveMark mark = interactiveList[i];
            InstanceMarkManager.GetInstance().GetAssetBundleName(mark);
            AssetBundleLoader.GetInstance().LoadAssetMark(mark, InstanceInteractiveMarks);
        }
        for (int i = 0; i < decorationList.Count; ++i)
        {
            DecorationMark mark = decorationList[i];
            InstanceMarkManager.GetInstance().GetAssetBundleName(mark);
            AssetBundleLoader.GetInstance().LoadAssetMark(mark, InstanceDecorationMarks);
        }
        for (int i = 0; i < roadMapMarkList.Count; ++i)
        {
            RoadMapMark mark = roadMapMarkList[i];
            InstanceMarkManager.GetInstance().GetAssetBundleName(mark);
            AssetBundleLoader.GetInstance().LoadAssetMark(mark, InstanceRoadMapMarks);
        }
    }

    /// <summary>
    /// Clones the loaded main asset at the mark's position and rotation, parents it to the mark,
    /// resets local scale to one and copies the mark's layer. If the asset is not in
    /// AssetBundleLoader.assets, it logs an error and returns null.
    /// </summary>
    public GameObject InstanceMark(InstanceMark mark)
    {
        if (AssetBundleLoader.assets.ContainsKey(mark.mainAsset))
        {
            UnityEngine.Object res = AssetBundleLoader.assets[mark.mainAsset];
            GameObject obj = UnityEngine.Object.Instantiate(res, mark.transform.position, mark.transform.rotation) as GameObject;
            obj.transform.parent = mark.transform;
            obj.transform.localScale = Vector3.one;
            obj.layer = mark.gameObject.layer;
            obj.SetActive(true);
            return obj;
        }
        else
        {
            Debug.LogError(mark.gameObject.name+" assets not ContainsKey "+mark.mainAsset);
        }
        return null;
    }

    public virtual void InstanceBackgroundMarks(InstanceMark mark)
    {
        if (null != mark)
        {
            InstanceMark(mark);
        }
    }
    public void InstanceInteractiveMarks(InstanceMark mark)
    {
        if (mark != null)
        {
            // The new object gets an InteractiveAI component initialised with the mark's id.
            GameObject obj = InstanceMark(mark);
            
            InteractiveAI ai = obj.AddComponent<InteractiveAI>();
            ai.Init(mark.id);
        }        
    }
    public void InstanceDecorationMarks(InstanceMark mark)
    {
        InstanceMark(mark);
    }

    public void InstanceRoadMapMarks(InstanceMark mark)
    {
        // No prefab is cloned here; the mark initialises itself from its own texture. The direct
        // cast throws if the mark is not a RoadMapMark.
        RoadMapMark roadMapMark = (RoadMapMark)mark;
        roadMapMark.Init((Texture2D)roadMapMark.texture);
    }


    public virtual void PreLoadEnemeys() { }
    public virtual bool PreLoadInHeros(bool force) { return true; }
    public virtual void PreLoadNewGuideHeros() { }


    #region 怪物/英雄/保存列表相关
    /// <summary>
    /// Linear search that returns the first enemy with a matching id, or null.
    /// </summary>
    public ActorAIBase GetEnemyById(int id)
    {
        foreach (ActorAIBase each in enemyList)
        {
            if (each.actorInfo.myId == id)
            {
                return each;
            }
        }

        return null;
    }

    public ActorAIBase GetHeroById(int id)
    {
        foreach (ActorAIBase each in heroList)
        {
            if (each.actorInfo.myId == id)
            {
                return each;
            }
        }

        return null;
    }


    /// <summary>
    /// Removing from the list inside the foreach works only because the method returns right away,
    /// before the enumerator moves on.
    /// </summary>
    protected ActorAIBase GetHeroFromPreload(int heroID, bool remove = false)
    {
        foreach (ActorAIBase each in preloadList)
        {
            if (each.actorInfo.myId == heroID)
            {
                if (remove)
                {
                    preloadList.Remove(each);
                }
                return each;
            }
        }

        return null;
    }


    /// <summary>
    /// Clears the actor's state, deactivates it and reparents it under this manager before it is
    /// stored for reuse.
    /// </summary>
    protected void MoveHeroToPreload(ActorAIBase heroAI)
    {
        heroAI.Clear();
        heroAI.gameObject.SetActive(false);
        heroAI.transform.parent = gameObject.transform;
        preloadList.Add(heroAI);
    }

    /// <summary>
    /// Each parked hero is released and its GameObject destroyed, then the list is emptied.
    /// </summary>
    protected void UnloadPreloadHeroRes()
    {
        foreach (ActorAIBase each in preloadList)
        {
            each.Release();
            UnityEngine.Object.Destroy(each.gameObject);
        }
        preloadList.Clear();
    }

    #endregion


}
