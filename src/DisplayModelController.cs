/*
 * Loads one display model from an asset bundle by resource id and cycles it through a list of
 * animations. LoadModel resolves the bundle name and asks AssetBundleLoader to load it. The
 * OnModelLoaded callback then instantiates the asset under this object on the "RenderTexture"
 * layer and applies the optional shader and gray settings. Last, OnDisplayOver applies the scale
 * from the background info. resName and modelObj together describe the model currently held, and
 * Release drops the bundle reference and destroys the instance. The component stays enabled only
 * while an animation list exists, so Update drives playback only in that case.
 */
using UnityEngine;

/// <summary>
/// 展示页面资源加载
/// </summary>
public class DisplayModelController : MonoBehaviour
{
    /// <summary>
    /// shader 名称
    /// </summary>
    public string shadername = string.Empty;

    /// <summary>
    /// assetbundle名称
    /// </summary>
    public string resName;

    /// <summary>
    /// 当前模型
    /// </summary>
    public GameObject modelObj;

    /// <summary>
    /// 动画
    /// </summary>
    private Animation modelAni;

    /// <summary>
    /// 播放到索引项
    /// </summary>
    private int animationIndex;

    /// <summary>
    /// 播放间隔
    /// </summary>
    private float aniDuration;

    /// <summary>
    /// 动画播放列表
    /// </summary>
    private ModelAnimation[] animationArray;

    /// <summary>
    /// 背景信息
    /// </summary>
    private ModelTexture2DInfo textInfo;

    /// <summary>
    /// Shared by every controller and never reset here, so once more than 3 models have been
    /// released, every later release also calls Resources.UnloadUnusedAssets.
    /// </summary>
    private static int releaseModelCount = 0;

    void OnDestroy()
    {
        // Releasing on destroy keeps the bundle reference count in step with the instances that
        // are actually alive.
        Release();
    }

    public void Release()
    {
        // The reference removal and the release counter only run when a model is held. resName is
        // cleared in either case.
        if (modelObj != null)
        {
            if (!string.IsNullOrEmpty(resName))
            {
                // The bundle reference is dropped before the instance that used it is destroyed.
                AssetBundleLoader.GetInstance().RemoveAssetRefCount(resName, true);
            }
            Destroy(modelObj);
            modelObj = null;

            releaseModelCount++;
            if (releaseModelCount>3)
            {
                Resources.UnloadUnusedAssets();
            }
        }
        // Clearing the name means a later load of the same bundle is not mistaken for the model
        // already on show.
        resName = null;
    }

    public void LoadModel(int modelID, ModelTexture2DInfo texture2DInfo,bool isgray=false)
    {
        // Kept for OnDisplayOver, which reads modelScale from it once a model exists.
        textInfo = texture2DInfo;

        if (texture2DInfo != null)
        {
            // When the info is null, the animation list from the previous call stays in place.
            animationArray = texture2DInfo.animationArray;
        }

        // Ids of zero or less, and ids with no bundle name, leave the current model untouched.
        if (modelID > 0)
        {
            string assetBundleName = InstanceMarkManager.GetAssetBundleNameByResourseId(modelID);

            if (!string.IsNullOrEmpty(assetBundleName))
            {
                if (modelObj != null)
                {
                    // If the same bundle is already shown, the animation restarts and the scale is
                    // reapplied instead of loading it again.
                    if (resName == assetBundleName)
                    {
                        AniReset();
                        OnDisplayOver();
                        return;
                    }
                    Release();
                }
                // isgray is captured by the lambda so the gray setting reaches OnModelLoaded when
                // the load completes.
                AssetBundleLoader.GetInstance().LoadAsset(assetBundleName, (name) => { OnModelLoaded(name,isgray); });
            }
        }
    }

    private void OnDisplayOver()
    {
        if (modelObj != null)
        {
            modelObj.transform.localScale = textInfo.modelScale;
        }
    }

    private void OnModelLoaded(string assetName,bool isgray=false)
    {
        // If a model from the same bundle is already held, the reference for this repeated load is
        // removed and the existing instance is kept.
        if (modelObj != null)
        {
            if (resName == assetName)
            {
                AssetBundleLoader.GetInstance().RemoveAssetRefCount(resName, true);
                return;
            }
            Release();
        }

        // If the asset is not in the loader's cache, nothing is created. modelObj is null at this
        // point, so the gray and scale steps below do nothing.
        if (AssetBundleLoader.assets.ContainsKey(assetName))
        {
            Object obj = AssetBundleLoader.assets[assetName];

            modelObj = Instantiate(obj, transform.position, transform.rotation) as GameObject;
            resName = assetName;
            // Bundle names containing "P_" get their grade sub-objects switched by the manager.
            if (assetName.Contains("P_"))
            {
                DisplayModelManager.ShowDisplayModelArtifact(modelObj);
            }

            modelObj.transform.parent = transform;
            // Putting every child on this layer lets the model camera pick the model up.
            MUtils.SetAllChildLayer(modelObj.transform, LayerMask.NameToLayer("RenderTexture"));
            // Starting at index 0 with a zero duration makes the next Update begin the first list
            // entry right away.
            if (animationArray != null)
            {
                modelAni = modelObj.GetComponentInChildren<Animation>();
                this.enabled = true;
                modelAni.Stop();
                animationIndex = 0;
                aniDuration = 0;
            }
            else
            {
                modelAni = null;
                // Disabling the component stops Update, so a model without a list keeps its
                // default pose.
                this.enabled = false;
            }
            if (!string.IsNullOrEmpty(shadername))
            {
                SkinnedMeshRenderer[] meshArray = modelObj.GetComponentsInChildren<SkinnedMeshRenderer>();
                if (meshArray != null && meshArray.Length > 0)
                {
                    for (int i = 0; i < meshArray.Length; i++)
                    {
                        if (meshArray[i].material != null)
                        {
                            // The named shader replaces the shader of each skinned mesh material,
                            // and "_RimWidth" is then set to 0.1.
                            meshArray[i].material.shader = Shader.Find(shadername);
                        }
                        meshArray[i].material.SetFloat("_RimWidth", 0.1f);
                    }
                }
            }
        }
        //灰色
        if (isgray && modelObj!=null)
        {
            // The value 2 is written to "_IsGray" on the first material of every skinned and plain
            // mesh renderer.
            float grayValue = 2;

            SkinnedMeshRenderer[] skinnedArr = modelObj.GetComponentsInChildren<SkinnedMeshRenderer>();
            foreach (SkinnedMeshRenderer skin in skinnedArr)
            {
                skin.materials[0].SetFloat("_IsGray", grayValue);
            }
            MeshRenderer[] meshArrs = modelObj.GetComponentsInChildren<MeshRenderer>();
            foreach (MeshRenderer mesh in meshArrs)
            {
                mesh.materials[0].SetFloat("_IsGray", grayValue);
            }
        }

        // Runs last so the scale applies to the instance that was just created.
        OnDisplayOver();
    }

    /// <summary>
    /// Zeroing the duration makes the next Update move to the next entry. animationIndex is kept,
    /// so the cycle resumes where it was.
    /// </summary>
    private void AniReset()
    {
        if (modelAni != null)
        {
            modelAni.Stop();
            aniDuration = 0;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (modelAni == null)
        {
            return;
        }
        // Counts down the current entry's time. A new entry is chosen only once it reaches zero or
        // below.
        if (aniDuration > 0)
        {
            aniDuration -= Time.deltaTime;
        }
        else
        {
            // Takes the current entry and advances the index with wrap-around. With the hero list
            // (DaiJi01 for 4, XiuXianDaiJi01 for 0), DaiJi01 loops for 4 s, XiuXianDaiJi01 plays
            // once for its clip length, and then the cycle repeats.
            ModelAnimation ani = animationArray[animationIndex];
            AnimationClip clip = modelAni.GetClip(ani.animtion);
            animationIndex++;
            if (animationIndex >= animationArray.Length)
            {
                animationIndex = 0;
            }

            if (clip == null)
            {
                // If the clip is missing from the Animation, the entry is skipped after a 1 second
                // wait.
                aniDuration = 1;
            }
            else
            {
                modelAni.PlayQueued(ani.animtion);
                // A time of 0 means play the clip once and wait its length. Any other value loops
                // the clip for that many seconds.
                if (ani.time == 0)
                {
                    modelAni.wrapMode = WrapMode.Once;
                    aniDuration = clip.length;
                }
                else
                {
                    modelAni.wrapMode = WrapMode.Loop;
                    aniDuration = ani.time;
                }
            }
        }
    }

}
/// <summary>
/// 模型背景信息
/// </summary>
public class ModelTexture2DInfo
{
    public Vector3 size;
    public Vector3 position;
    public Vector3 modelPosition;
    public Vector3 modelScale;
    public string textureName;
    public ModelAnimation[] animationArray;

    /// <summary>
    /// aniList is a params array, so the entries can be passed inline; it becomes the animation
    /// cycle used by DisplayModelController.
    /// </summary>
    public ModelTexture2DInfo(string textName, Vector3 size, Vector3 pos, Vector3 modelPosition, Vector3 modelScale, params ModelAnimation[] aniList)
    {
        this.size = size;
        position = pos;
        textureName = textName;
        this.modelPosition = modelPosition;
        this.modelScale = modelScale;
        this.animationArray = aniList;
    }
}

/// <summary>
/// 模型动画
/// </summary>
public struct ModelAnimation
{
    public string animtion;
    /// <summary>
    /// Whole seconds to loop the clip. 0 means play it once for its own length.
    /// </summary>
    public int time;

    public ModelAnimation(string name, int time)
    {
        this.animtion = name;
        this.time = time;
    }
}
