/*
 * Singleton MonoBehaviour, set in Awake, that drives a 3D display stage under showModelRoot. The
 * stage holds a background quad, two single-model controllers, a three-slot competition lineup and
 * two prop prefabs loaded from Resources. ShowBackground records bgTextureID, and ShowModel and
 * ShowModelNextArtifact later read that id to pick the texture info, model position and camera
 * size. This means the background is normally chosen first. Two cameras are toggled: one for
 * render-texture display and one for full screen. Artifact models have their grade sub-objects
 * switched through ShowDisplayModelArtifact, which the controller calls after instantiating.
 * Release tears everything down and drops the asset bundle references.
 */
using UnityEngine;
using System.Collections.Generic;
/// <summary>
/// 展示模型管理类
/// </summary>
public class DisplayModelManager : MonoBehaviour
{
    /// <summary>
    /// 英雄展示界面背景纹理
    /// </summary>
    public const int HeroModelBgTexture = 1;
    /// <summary>
    /// 召唤英雄展示界面背景纹理
    /// </summary>
    public const int RetrieveModelBgTexture = 2;
    /// <summary>
    /// 招募显示界面背景纹理
    /// </summary>
    public const int RecruitModelBgTexture = 3;
    /// <summary>
    /// 招募只显示一个英雄界面背景纹理
    /// </summary>
    public const int RecruitOnlyOneModelBgTexture = 4;

    /// <summary>
    /// 世界Boss展示界面背景
    /// </summary>
    public const int WorldBossModelBgTexture = 5;

    /// <summary>
    /// 限时神将招募界面英雄展示
    /// </summary>
    public const int LimitRecruitHeroBgTexture = 6;

    /// <summary>
    /// 神器界面背景
    /// </summary>
    public const int ArtifactBgTexture = 7;
    /// <summary>
    /// 神器升阶界面背景
    /// </summary>
    public const int ArtifactUpGradeBgTexture = 8;
    /// <summary>
    /// 神器预览下一阶界面背景
    /// </summary>
    public const int ArtifactPreviewNextGradeBgTexture = 9;
    /// <summary>
    /// 战斗主界面背景
    /// </summary>
    public const int CompetitionBgTexture = 10;
    /// <summary>
    /// 公会Boss界面背景纹理
    /// </summary>
    public const int ClubBossBgTexture = 11;
    /// <summary>
    /// 3D模型展示摄像机
    /// </summary>
    public Camera cameraModel;
    /// <summary>
    /// 背景展示摄像机
    /// </summary>
    public Camera cameraFullScreen;

    /// <summary>
    /// 展示的模型
    /// </summary>
    public DisplayModelController showModelCtrl;

    /// <summary>
    /// 展示的模型1
    /// </summary>
    public DisplayModelController showModelCtrl1;

    /// <summary>
    /// 显示战斗界面英雄控制器数组
    /// </summary>
    public DisplayModelController[] competitionHeroModelArray;
    /// <summary>
    /// 模型根节点
    /// </summary>
    public GameObject showModelRoot;
    /// <summary>
    /// 纹理背景
    /// </summary>
    public MeshRenderer bgRender;
    /// <summary>
    /// 卡牌升级特效
    /// </summary>
    public UIParticleEffect heroLevelUpEffect;
    /// <summary>
    /// 卡牌周围特效
    /// </summary>
    public UIParticleEffect heroAroundEffect;

    /// <summary>
    /// 神器特效板
    /// </summary>
    public UIParticleEffect artifactEffectRight;

    /// <summary>
    /// Set in Awake and cleared in OnDestroy. Many static methods return early when it is null.
    /// </summary>
    public static DisplayModelManager instance;

    /// <summary>
    /// 纹理背景配置表
    /// </summary>
    public static ModelTexture2DInfo heroModelBgTexture = new ModelTexture2DInfo("t_bg_yingxiong", new Vector3(360, 537, 1), new Vector3(13, 82, -150), new Vector3(13, -50, 0), Vector3.one,
        new ModelAnimation(AniType.DaiJi01.ToString(), 4), new ModelAnimation(AniType.XiuXianDaiJi01.ToString(), 0));

    //召唤界面
    public static ModelTexture2DInfo retrieveModelBgTexture = new ModelTexture2DInfo("t_ronglubeijing", new Vector3(512, 277, 1), new Vector3(0, 103, -100), Vector3.zero, Vector3.one,
        new ModelAnimation(AniType.DaiJi01.ToString(), 0));

    //招募界面
    public static ModelTexture2DInfo recruitModelBgTexture = new ModelTexture2DInfo("t_bg_yingxiong", new Vector3(320, 450, 1), new Vector3(0, 78, -100), new Vector3(0, -35, 0), Vector3.one,
        new ModelAnimation(AniType.DaiJi01.ToString(), 4), new ModelAnimation(AniType.XiuXianDaiJi01.ToString(), 0));

    /// <summary>
    /// worldboss界面
    /// </summary>
    public static ModelTexture2DInfo worldBossModelBgTexture = new ModelTexture2DInfo("t_bg_yingxiong", new Vector3(486, 500, 1), new Vector3(0, 70, -150), new Vector3(0, -56, 0), Vector3.one,
        new ModelAnimation(AniType.ZhanDouDaiJi01.ToString(), 0));
    /// <summary>
    /// 限时神将招募界面
    /// </summary>
    public static ModelTexture2DInfo limitRecruitHeroBgTexture = new ModelTexture2DInfo("t_limitfindhero_bg", new Vector3(450, 304, 1), new Vector3(0, 12, -150), new Vector3(17, -70, 0), new Vector3(0.7f,0.7f, 0.7f),
        new ModelAnimation(AniType.DaiJi01.ToString(), 4), new ModelAnimation(AniType.XiuXianDaiJi01.ToString(), 0));
    /// <summary>
    /// 神器界面
    /// </summary>
    public static ModelTexture2DInfo artifactBgTexture = new ModelTexture2DInfo("bg_Artifact", new Vector3(960, 960, 1), new Vector3(0, 0, -150), new Vector3(124, 71, 0), Vector3.one,
        new ModelAnimation(AniType.DaiJi01.ToString(), 4), new ModelAnimation(AniType.XiuXianDaiJi01.ToString(), 0));
    /// <summary>
    /// 神器升阶界面
    /// </summary>
    public static ModelTexture2DInfo artifactUpGradeBgTexture = new ModelTexture2DInfo("bg_beast", new Vector3(960, 640, 1), new Vector3(0, 0, -150), new Vector3(124, 71, 0), Vector3.one,
        new ModelAnimation(AniType.DaiJi01.ToString(), 4), new ModelAnimation(AniType.XiuXianDaiJi01.ToString(), 0));
    /// <summary>
    /// 神器预览下一阶界面
    /// </summary>
    public static ModelTexture2DInfo artifactPreviewNextGradeBgTexture = new ModelTexture2DInfo("bg_beast", new Vector3(960, 640, 1), new Vector3(0, 0, -150), new Vector3(124, 71, 0), Vector3.one,
        new ModelAnimation(AniType.DaiJi01.ToString(), 4), new ModelAnimation(AniType.XiuXianDaiJi01.ToString(), 0));

    /// <summary>
    /// 战斗主界面
    /// </summary>
    public static ModelTexture2DInfo competitionBgTexture = new ModelTexture2DInfo("competition_main_bg", new Vector3(960, 640, 1), new Vector3(0, 0, -150), new Vector3(124, 71, 0), Vector3.one,
        new ModelAnimation(AniType.DaiJi01.ToString(), 4), new ModelAnimation(AniType.XiuXianDaiJi01.ToString(), 0));

    /// <summary>
    /// 公会Boss界面
    /// </summary>
    public static ModelTexture2DInfo clubBossModelBgTexture = new ModelTexture2DInfo("bg_clubboss", new Vector3(960, 960, 1), new Vector3(0, 0, -150), new Vector3(0, -6, 0), Vector3.one,
        new ModelAnimation(AniType.DaiJi01.ToString(), 0));

    /// <summary>
    /// -1 means no background is loaded. Any other value is one of the texture id constants and
    /// selects the ModelTexture2DInfo used by later model loads.
    /// </summary>
    private static int bgTextureID = -1;
    /// <summary>
    /// Local position of the main controller for every background without its own case in
    /// ShowModel.
    /// </summary>
    private static Vector3 modelPos = new Vector3(0, -40, 0);
    private static Vector3 ArtifactRefineModelPos= new Vector3(160, -50, 0);
    /// <summary>
    /// The artifact upgrade screen shows the current model on the right and the next grade on the
    /// left, at ArtifactUpGradeModelPos2.
    /// </summary>
    private static Vector3 ArtifactUpGradeModelPos1= new Vector3(200, 0, 0);
    private static Vector3 ArtifactUpGradeModelPos2= new Vector3(-200, 0, 0);
    private static Vector3 ArtifactPreviewModelPos = new Vector3(0, 0, 0);

    /// <summary>
    /// Prop instances created on demand by ShowQianTong and ShowShaiZi. Being non-null means they
    /// are already shown.
    /// </summary>
    private GameObject qianTongObject;
    private GameObject shaiZiObject;

    public void Awake()
    {
        instance = this;
    }

    private void OnDestroy()
    {
        Release();
        // Cleared after Release, because Release returns at once when instance is null.
        instance = null;
    }

    public static void Release()
    {
        if (instance == null)
        {
            return;
        }

        // Order: hide the root and effects, release both controllers, the background, both props,
        // and finally the competition lineup. The prop releases call ReleaseBgTexture again, which
        // does nothing once the name has been cleared.
        Clear();

        DestoryModel();
        DestoryModel1();
        ReleaseBgTexture();
        ReleaseQianTong();
        ReleaseShaiZi();

        ReleaseCompetitionHeros();
    }

    private static void Clear()
    {
        if (instance == null)
        {
            return;
        }
        // Hiding the root hides every model, prop and background under it at once.
        instance.showModelRoot.SetActive(false);

        instance.heroLevelUpEffect.Clear();
        instance.heroAroundEffect.Clear();
    }

    private static void ReleaseBgTexture()
    {
        if (instance == null)
        {
            return;
        }

        // Without a renderer or material the id and bundle name are left as they are.
        if (instance.bgRender == null)
        {
            return;
        }

        if (instance.bgRender.material == null)
        {
            return;
        }
        // Resetting the id to -1 makes the next ShowBackground call reload, even for the same id.
        instance.bgRender.material.mainTexture = null;
        bgTextureID = -1;
        // The background bundle reference is dropped once, and the name is then cleared so repeat
        // calls do nothing.
        if (bgTextureAssetName != null)
        {
            AssetBundleLoader.GetInstance().RemoveAssetRefCount(bgTextureAssetName, true);
            bgTextureAssetName = null;
        }
    }

    /// <summary>
    /// hero ,recuits 模型
    /// </summary>
    private static void DestoryModel()
    {
        // Each destroy adds to unloadCount, which ShowModel uses to decide when to unload assets.
        instance.showModelCtrl.Release();
        unloadCount++;
    }

    /// <summary>
    /// 神器精炼和升阶的第二个模型
    /// </summary>
    private static void DestoryModel1()
    {
        instance.showModelCtrl1.Release();
        unloadCount++;
    }

    /// <summary>
    /// After more than 4 controller releases, the next ShowModel or ShowModelNextArtifact unloads
    /// unused assets, forces a GC and resets this to 0.
    /// </summary>
    private static int unloadCount = 0;

    /// <summary>
    /// 升阶神器部分模型加载
    /// </summary>
    public static void ShowDisplayModelArtifact(GameObject obj)
    {
        // Called by a controller for each "P_" model it instantiates, and works in one of two ways
        // depending on whether the hero info panel is open.
        if (obj != null)
        {
            // With no hero info panel open, the lineup grades are used round-robin in the order
            // load callbacks arrive. For example, index 2 uses slot 2 and then wraps to 0 because
            // 3 exceeds Length - 1.
            if (UIHeroInfoPanel.instance == null && instance.competitionHeroArtifactArray != null)
            {
                HandleArtifact(instance.competitionHeroArtifactArray[instance.artifactIndex], obj);
                instance.artifactIndex++;
                if (instance.artifactIndex > instance.competitionHeroArtifactArray.Length - 1)
                {
                    instance.artifactIndex = 0;
                }
            }
            else if (UIHeroInfoPanel.instance != null)
            {
                // In the hero info panel, the grade comes from the artifact equipped on the
                // selected hero. It is applied to the main controller's model rather than to obj.
                heroArtifact = ArtifactDataCenter.GetArtifactOnHero(HeroDataCenter.GetHeroDataByIndex(UIHeroInfoPanel.instance.GetCurHeroIndex()).heroServerData.key);
                // The grade offset is the artifact grade minus the template's basic grade, or 0
                // when the hero has no artifact.
                int tempArtifactGrade = heroArtifact == null ? 0 : heroArtifact.artifactBagInfo.artifactGrade - heroArtifact.artifactTempVO.basicgrade;
                HandleArtifact(tempArtifactGrade, instance.showModelCtrl.modelObj);
            }
        }
    }

    /// <summary>
    /// Holds the last artifact looked up for the hero info panel.
    /// </summary>
    private static ArtifactDataInfo heroArtifact;

    /// <summary>
    /// 战斗界面英雄神器升阶模型
    /// </summary>
    public static void ShowCompetitionModelArtifact(ArenaHeroInfo info1, ArenaHeroInfo info2, ArenaHeroInfo info3)
    {
        // Resets the round-robin index and fills three grade offsets. An artifactcode of 0 means
        // no artifact, giving 0. For example, quality 5 with basicgrade 3 gives 2.
        int tempArtifactGrade = 0; 
        instance.artifactIndex = 0;
        instance.competitionHeroArtifactArray = new int[3];
        if (info1.artifactcode != 0)
        {
            tempArtifactGrade = info1.artifactquality - ArtifactTemplateVODataCenter.GetTemplateVO(info1.artifactcode).basicgrade;
        }
        else
        {
            tempArtifactGrade = 0;
        }
        instance.competitionHeroArtifactArray[0] = tempArtifactGrade;
        if (info2.artifactcode != 0)
        {
            tempArtifactGrade = info2.artifactquality - ArtifactTemplateVODataCenter.GetTemplateVO(info2.artifactcode).basicgrade;
        }
        else
        {
            tempArtifactGrade = 0;
        }
        instance.competitionHeroArtifactArray[1] = tempArtifactGrade ;
        if (info3.artifactcode != 0)
        {
            tempArtifactGrade = info3.artifactquality - ArtifactTemplateVODataCenter.GetTemplateVO(info3.artifactcode).basicgrade;
        }
        else
        {
            tempArtifactGrade = 0;
        }
        instance.competitionHeroArtifactArray[2] = tempArtifactGrade ;
    }

    /// <summary>
    /// Collects the distinct artifactGrade values among the children, clamps the requested grade to
    /// count - 1, and enables only the children whose grade equals it. For example, with three
    /// distinct grades a request of 5 becomes 2.
    /// </summary>
    private static void HandleArtifact(int tempArtifactGrade, GameObject obj)
    {
        ArtifactGrade[] grades = obj.GetComponentsInChildren<ArtifactGrade>();
        List<int> tempList = new List<int>();
        for (int i = 0; i < grades.Length; i++)
        {
            int v = grades[i].artifactGrade;
            if (!tempList.Contains(v))
            {
                tempList.Add(v);
            }
        }
        if (tempArtifactGrade >= tempList.Count)
        {
            tempArtifactGrade = tempList.Count - 1;
        }
        foreach (var g in grades)
        {
            if (g.artifactGrade == tempArtifactGrade)
            {
                g.gameObject.SetActive(true);
            }
            else
            {
                g.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// 显示模型
    /// </summary>
    public static void ShowModel(int modelID, bool isFullScreen = false, string shaderName = "",bool isgray=false)
    {
        // An id of 0, a missing instance or an inactive stage makes the call do nothing.
        if (modelID == 0 || instance == null || !instance.gameObject.activeInHierarchy)
        {
            return;
        }

        if (isFullScreen)
        {
            ShowFullScreen();
        }
        else
        {
            ShowRenderTexture();
        }

        instance.showModelRoot.SetActive(true);

        instance.showModelCtrl.gameObject.SetActive(true);
        instance.showModelCtrl.shadername = shaderName;
        // The info comes from the background id currently recorded, so the animation list and
        // scale follow the last ShowBackground call.
        ModelTexture2DInfo textureInfo = GetModelTextureInfo(bgTextureID);
        instance.showModelCtrl.LoadModel(modelID, textureInfo,isgray);
        // The second controller is hidden unless the artifact upgrade branch below shows it again.
        instance.showModelCtrl1.gameObject.SetActive(false);
        
        // The competition lineup is hidden while a single model is on show.
        foreach (var m in instance.competitionHeroModelArray)
        {
            m.gameObject.SetActive(false);
        }
        //神器界面
        if (bgTextureID == ArtifactBgTexture || bgTextureID == ArtifactUpGradeBgTexture || bgTextureID == ArtifactPreviewNextGradeBgTexture)
        {
            if (bgTextureID == ArtifactBgTexture)
            {
                instance.showModelCtrl.transform.localPosition = ArtifactRefineModelPos;
            }else if (bgTextureID == ArtifactUpGradeBgTexture)
            {
                instance.showModelCtrl.transform.localPosition = ArtifactUpGradeModelPos1;
                instance.showModelCtrl1.gameObject.SetActive(true);
            }         
            else if(bgTextureID == ArtifactPreviewNextGradeBgTexture)
            {
                instance.showModelCtrl.transform.localPosition = ArtifactPreviewModelPos;
            }
            instance.cameraModel.orthographicSize = 470;
        }
        else if(bgTextureID== ClubBossBgTexture)
        {
            instance.showModelCtrl.transform.localPosition = new Vector3(-11,-123,0);
            instance.cameraModel.orthographicSize = 220;
        }else
        {
            // Every other background, including an unknown one, uses the default position and size
            // 250.
            instance.showModelCtrl.transform.localPosition = modelPos;
            instance.cameraModel.orthographicSize = 250;
        }
        // Shared with ShowModelNextArtifact, so unloading and GC happen only after more than 4
        // destroys.
        if (unloadCount > 4)
        {
            unloadCount = 0;
            Resources.UnloadUnusedAssets();
            System.GC.Collect();
        }
    }

    /// <summary>
    /// 显示神器升阶后模型
    /// </summary>
    public static void ShowModelNextArtifact(int modelID, string shaderName = "")
    {
        // Unlike ShowModel, this leaves the cameras and the main controller as they are and loads
        // into the second controller at the left position, with no gray option.
        if (modelID == 0 || instance == null || !instance.gameObject.activeInHierarchy)
        {
            return;
        }

        instance.showModelRoot.SetActive(true);

        foreach (var m in instance.competitionHeroModelArray)
        {
            m.gameObject.SetActive(false);
        }
        instance.showModelCtrl1.gameObject.SetActive(true);
        instance.showModelCtrl1.shadername = shaderName;
        ModelTexture2DInfo textureInfo = GetModelTextureInfo(bgTextureID);
        instance.showModelCtrl1.transform.localPosition = ArtifactUpGradeModelPos2;
        instance.showModelCtrl1.LoadModel(modelID, textureInfo);
        if (unloadCount > 4)
        {
            unloadCount = 0;
            Resources.UnloadUnusedAssets();
            System.GC.Collect();
        }
    }

    /// <summary>
    /// 神器八卦盘effect
    /// </summary>
    public static void ShowArtifactUpGradeEffect2(bool isshow=true)
    {
        // The around effect plays only when isshow is true and the background is not the artifact
        // refine screen. Otherwise it is stopped.
        if (instance == null || !instance.gameObject.activeInHierarchy)
        {
            return;
        }
        instance.showModelRoot.SetActive(true);
        if (bgTextureID != ArtifactBgTexture && isshow)
        {
            instance.heroAroundEffect.Play();
        }
        else
        {
            instance.heroAroundEffect.Stop();
        }
    }

    /// <summary>
    /// 获取背景图信息
    /// </summary>
    private static ModelTexture2DInfo GetModelTextureInfo(int textureID)
    {
        // Maps a texture id constant to its static info. Any other id, including -1 and
        // RecruitOnlyOneModelBgTexture, returns null.
        switch (textureID)
        {
            case HeroModelBgTexture:
                return heroModelBgTexture;
            case RetrieveModelBgTexture:
                return retrieveModelBgTexture;

            case RecruitModelBgTexture:
                return recruitModelBgTexture;

            case WorldBossModelBgTexture:
                return worldBossModelBgTexture;

            case LimitRecruitHeroBgTexture:
                return limitRecruitHeroBgTexture;

            case ArtifactBgTexture:
                return artifactBgTexture;

            case ArtifactUpGradeBgTexture:
                return artifactUpGradeBgTexture;

            case ArtifactPreviewNextGradeBgTexture:
                return artifactPreviewNextGradeBgTexture;

            case CompetitionBgTexture:
                return competitionBgTexture;
            case ClubBossBgTexture:
                return clubBossModelBgTexture;
        }
        return null;
    }

    /// <summary>
    /// 显示纹理背景
    /// </summary>
    /// <param name="textureID"></param>
    public static void ShowBackground(int textureID)
    {
        // A new id releases the old texture and starts an async load. The same id only replays or
        // stops the around effect.
        if (instance == null || !instance.gameObject.activeInHierarchy)
        {
            return;
        }
        instance.showModelRoot.SetActive(true);
        if (bgTextureID != textureID)
        {
            //清理
            ReleaseBgTexture();
            // The id is recorded before the load, so models shown meanwhile already use the new
            // info. LoadBackgroundDone reads this id when the callback runs.
            bgTextureID = textureID;

            ModelTexture2DInfo info = GetModelTextureInfo(textureID);
            // An id without info or texture name is still recorded, but nothing is loaded.
            if (info != null && !string.IsNullOrEmpty(info.textureName))
            {
                AssetBundleLoader.GetInstance().LoadAsset(info.textureName, instance.LoadBackgroundDone);
            }
        }
        else
        {
            //卡牌周围特效
            if (bgTextureID != RetrieveModelBgTexture)
            {
                instance.heroAroundEffect.Play();
            }
            else
            {
                instance.heroAroundEffect.Stop();
            }
        }
    }

    /// <summary>
    /// Set once a background load completes, so ReleaseBgTexture can drop its bundle reference.
    /// </summary>
    private static string bgTextureAssetName;

    private void LoadBackgroundDone(string assetName)
    {
        // The name is stored before the type check, so the bundle reference is released later even
        // if the asset is not a Texture2D.
        bgTextureAssetName = assetName;
        Texture2D textture2D = AssetBundleLoader.assets[assetName] as Texture2D;
        if (textture2D != null)
        {
            // Uses the id current at callback time, not at request time.
            ModelTexture2DInfo info = GetModelTextureInfo(bgTextureID);
            if (info == null)
            {
                return;
            }
            //设置显示模型位置
            instance.showModelRoot.transform.localPosition = info.modelPosition;

            bgRender.material.mainTexture = textture2D;

            bgRender.gameObject.transform.localPosition = info.position;
            bgRender.gameObject.transform.localScale = info.size;
            bgRender.gameObject.SetActive(true);

            //卡牌周围特效
            if (bgTextureID != RetrieveModelBgTexture)
            {
                instance.heroAroundEffect.Play();
            }
            else
            {
                instance.heroAroundEffect.Stop();
            }
        }
    }

    /// <summary>
    /// The prop is created only once. Later calls return the existing object without changing the
    /// cameras.
    /// </summary>
    public static GameObject ShowQianTong()
    {
        if (instance != null && instance.qianTongObject == null)
        {
            GameObject prefab = Resources.Load("GameCtrl/QianTongModel") as GameObject;
            if (prefab == null)
            {
                return null;
            }
            ShowRenderTexture();
            // The main model is destroyed first so that only the prop shows on the render texture.
            DestoryModel();

            instance.qianTongObject = GameObject.Instantiate(prefab) as GameObject;
            instance.qianTongObject.transform.parent = instance.showModelRoot.transform;

            instance.showModelRoot.SetActive(true);
        }
        return instance.qianTongObject;
    }

    public static void ReleaseQianTong()
    {
        // Besides the prop, this also releases the background and turns off both cameras.
        ReleaseBgTexture();

        if (instance.qianTongObject != null)
        {
            Destroy(instance.qianTongObject);
            instance.qianTongObject = null;
        }

        ReleaseCamera();
    }

    public static GameObject ShowShaiZi()
    {
        if (instance != null && instance.shaiZiObject == null)
        {
            // Unlike ShowQianTong, the camera switches before the prefab is checked, so a missing
            // prefab still leaves the render-texture camera on.
            ShowRenderTexture();

            GameObject prefab = Resources.Load("GameCtrl/ShaiZiModel") as GameObject;
            if (prefab == null)
            {
                return null;
            }
            DestoryModel();

            instance.shaiZiObject = GameObject.Instantiate(prefab) as GameObject;
            instance.shaiZiObject.transform.parent = instance.showModelRoot.transform;

            instance.showModelRoot.SetActive(true);

        }
        return instance.shaiZiObject;
    }

    public static void ReleaseShaiZi()
    {
        // The background is released even when instance is null.
        ReleaseBgTexture();

        if (instance == null)
        {
            return;
        }

        if (instance.shaiZiObject != null)
        {
            Destroy(instance.shaiZiObject);
            instance.shaiZiObject = null;
        }
        ReleaseCamera();
    }

    /// <summary>
    /// 战斗界面英hero展示
    /// </summary>
    public static void ShowCompetitionHero(int hero1, int hero2, int hero3)
    {
        if (instance == null)
        {
            return;
        }
        // Needs at least three lineup controllers, because slots 0 to 2 are filled directly.
        if (instance.competitionHeroModelArray.Length < 3)
        {
            return;
        }


        foreach (var model in instance.competitionHeroModelArray)
        {
            model.gameObject.SetActive(true);
        }
        //神器神灵
        instance.showModelCtrl.gameObject.SetActive(false);
        instance.showModelCtrl1.gameObject.SetActive(false);


        // The lineup uses the full-screen camera and the competition background.
        ShowFullScreen();
        instance.showModelRoot.SetActive(true);
        instance.showModelCtrl.gameObject.SetActive(false);
        instance.showModelCtrl1.gameObject.SetActive(false);
        ShowBackground(CompetitionBgTexture);

        // Each hero id is resolved through its template. A missing template leaves that slot's
        // previous model in place.
        HeroTemplateVO vo = null;
        vo = HeroTemplateVODataCenter.GetTemplateVO(hero1);
        if (vo != null)
        {
            // heroModelBgTexture is passed directly, so lineup animations and scale come from the
            // hero table rather than from the competition background.
            instance.competitionHeroModelArray[0].LoadModel(vo.model, heroModelBgTexture);
        }
        vo = HeroTemplateVODataCenter.GetTemplateVO(hero2);
        if (vo != null)
        {
            instance.competitionHeroModelArray[1].LoadModel(vo.model, heroModelBgTexture);
        }
        vo = HeroTemplateVODataCenter.GetTemplateVO(hero3);
        if (vo != null)
        {
            instance.competitionHeroModelArray[2].LoadModel(vo.model, heroModelBgTexture);
        }

        //战斗英雄台子处理
        if (instance.competitionHeroStageArray == null)
        {
            GameObject prefab = Resources.Load("CompetitionHeroStandStage") as GameObject;
            if (prefab != null)
            {
                instance.competitionHeroStageArray = new GameObject[3];
                for (int i = 0; i < instance.competitionHeroModelArray.Length; i++)
                {
                    GameObject stageObj = GameObject.Instantiate(prefab) as GameObject;

                    stageObj.transform.parent = instance.competitionHeroModelArray[i].transform;
                    stageObj.transform.localPosition = new Vector3(0f, -36.4f, -93.2f);
                    stageObj.transform.localEulerAngles = new Vector3(0f, 180f, 0f);
                    stageObj.transform.localScale = new Vector3(207f, 100f, 1f);
                    instance.competitionHeroStageArray[i] = stageObj;
                }
                // Unused assets are unloaded right after the prefab has been instantiated three
                // times.
                Resources.UnloadUnusedAssets();
            }
        }
    }

    public static void ReleaseCompetitionHeros()
    {
        if (instance == null)
        {
            return;
        }
        for (int i = 0; i < instance.competitionHeroModelArray.Length; i++)
        {
            instance.competitionHeroModelArray[i].Release();
        }
        if (instance.competitionHeroStageArray != null)
        {
            for (int i = 0; i < instance.competitionHeroStageArray.Length; i++)
            {
                Destroy(instance.competitionHeroStageArray[i]);
            }
        }
        // Nulling the array makes the next ShowCompetitionHero build the stands again.
        instance.competitionHeroStageArray = null;

        // Also releases the background and turns off both cameras.
        ReleaseBgTexture();

        ReleaseCamera();
    }

    private GameObject[] competitionHeroStageArray;
    /// <summary>
    /// Grade offsets for the three lineup slots, filled by ShowCompetitionModelArtifact and read in
    /// round-robin order through artifactIndex.
    /// </summary>
    private int[] competitionHeroArtifactArray;
    private int artifactIndex = 0;
    /// <summary>
    /// 显示全屏背景
    /// </summary>
    public static void ShowFullScreen()
    {
        // The model camera and the full-screen camera are never both on. ShowRenderTexture is the
        // reverse, and ReleaseCamera turns both off.
        instance.cameraModel.gameObject.SetActive(false);
        instance.cameraFullScreen.gameObject.SetActive(true);
    }

    /// <summary>
    /// 显示RenderTexture
    /// </summary>
    private static void ShowRenderTexture()
    {
        instance.cameraModel.gameObject.SetActive(true);
        instance.cameraFullScreen.gameObject.SetActive(false);
    }

    private static void ReleaseCamera()
    {
        // Both cameras are turned off, so nothing from the stage is rendered until ShowModel, the
        // props or the lineup turn one on again.
        instance.cameraModel.gameObject.SetActive(false);
        instance.cameraFullScreen.gameObject.SetActive(false);
    }
}
