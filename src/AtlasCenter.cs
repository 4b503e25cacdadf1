/*
 * Loads UIAtlas prefabs by name and hands them to callers through callbacks, caching each loaded
 * atlas GameObject in atlasDict. SetSprite checks the names and calls GetAtlasByName, which
 * answers at once from the cache or falls through to LoadAtlasByName. That method tries Resources
 * under Icon/ first. Otherwise it queues the request in waitCallBackImageSet and starts an
 * AssetBundleLoader load; the load's completion, LoadAtlasFileOver, caches the atlas and drains
 * the queue. One instance is published in Awake for GetInstance.
 */
using System.Collections.Generic;
using UnityEngine;

public class AtlasCenter : MonoBehaviour
{
    /// <summary>
    /// Holds one pending sprite request so its callback can run once the atlas asset has finished
    /// loading.
    /// </summary>
    public class ImageCallBackdata
    {
        public string imageName;
        public GameObject imageGo;
        public ImageSetCallBack callBack;

        public ImageCallBackdata(string iname, GameObject iGo, ImageSetCallBack iCallback)
        {
            imageName = iname;
            imageGo = iGo;
            callBack = iCallback;
        }
    }

    public Dictionary<string, GameObject> atlasDict = new Dictionary<string, GameObject>();

    public string[] atlasNames;

    private static AtlasCenter _instance;

    public Dictionary<string, List<ImageCallBackdata>> waitCallBackImageSet = new Dictionary<string, List<ImageCallBackdata>>();

    /// <summary>
    /// Returns null until an AtlasCenter has run Awake; if several wake, the last one wins.
    /// </summary>
    public static AtlasCenter GetInstance()
    {
        return _instance;
    }

    private void Awake()
    {
        _instance = this;
    }

    /// <summary>
    /// Completion handler for the asset-bundle load. If the asset is not a GameObject it logs and
    /// returns, and any queued requests stay in place. The atlas is cached only when requests are
    /// waiting for it.
    /// </summary>
    private void LoadAtlasFileOver(string atlasName)
    {
        GameObject earlasObj = AssetBundleLoader.assets[atlasName] as GameObject;
        if (earlasObj == null)
        {
            Debug.LogError("LoadAtlasFileOver: Error" + atlasName + " to Gameobject failed.");
            return;
        }
        if (this.waitCallBackImageSet.ContainsKey(atlasName))
        {
            // The waiting list is taken out before its callbacks run, so each one runs only once.
            this.atlasDict[atlasName] = earlasObj;
            UIAtlas atlas = this.atlasDict[atlasName].GetComponent<UIAtlas>();
            List<ImageCallBackdata> waitList = waitCallBackImageSet[atlasName];
            waitCallBackImageSet.Remove(atlasName);
            foreach (ImageCallBackdata data in waitList)
            {
                data.callBack(atlas, data.imageName, data.imageGo);
            }
        }
    }



    public void LoadAtlasByName(string atlasName, string imageName, GameObject go, ImageSetCallBack callBack)
    {
        GameObject atlasGameObj = Resources.Load<GameObject>("Icon/" + atlasName);
        if (null == atlasGameObj)
        {
            // Several requests for the same atlas made before it arrives share one list, but each
            // one still calls LoadAsset.
            if (!this.waitCallBackImageSet.ContainsKey(atlasName))
            {
                this.waitCallBackImageSet[atlasName] = new List<ImageCallBackdata>();
            }
            this.waitCallBackImageSet[atlasName].Add(new ImageCallBackdata(imageName, go, callBack));
            AssetBundleLoader.GetInstance().LoadAsset(atlasName,LoadAtlasFileOver);
        }
        else
        {
            this.atlasDict[atlasName] = atlasGameObj;
            UIAtlas atlas = this.atlasDict[atlasName].GetComponent<UIAtlas>();
            callBack(atlas, imageName, go);
        }
    }

    public void GetAtlasByName(string atlasName, string imageName, GameObject go, ImageSetCallBack callBack)
    {
        // A key whose value was set to null, for example by Release, counts as a miss and is
        // loaded again.
        if (!this.atlasDict.ContainsKey(atlasName) || null == this.atlasDict[atlasName])
        {
            this.LoadAtlasByName(atlasName, imageName, go, callBack);
            return;
        }
        UIAtlas atlas = this.atlasDict[atlasName].GetComponent<UIAtlas>();
        callBack(atlas, imageName, go);
    }

    /// <summary>
    /// Only looks in the cache: returns null rather than starting a load.
    /// </summary>
    public UIAtlas GetAtlas(string atlasName)
    {
        if (this.atlasDict.ContainsKey(atlasName))
        {
            GameObject go = this.atlasDict[atlasName];
            if (go != null)
            {
                return go.GetComponent<UIAtlas>();
            }
        }
        return null;
    }

    /// <summary>
    /// Sets to null the cache entries named at the odd indices of atlasNames (1, 3, 5...), so later
    /// GetAtlasByName calls for them load again.
    /// </summary>
    public void Release()
    {
        for (int i = 1; i < this.atlasNames.Length; i+=2)
        {
            this.atlasDict[atlasNames[i]] = null;
        }
    }

    public void SetSprite(string atlasName, string imageName, GameObject go, ImageSetCallBack callBack)
    {
        if (string.IsNullOrEmpty(atlasName) || string.IsNullOrEmpty(imageName))
        {
            return;
        }
        this.GetAtlasByName(atlasName, imageName, go, callBack);
    }
}
