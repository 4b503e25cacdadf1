/*
 * Maps a scene mark to the asset bundle it needs. The mark's type decides which template table
 * turns its id into a resource id. That resource id is then looked up in the mark template table
 * to get the bundle name, which is added to the mark as its main asset.
 */
using UnityEngine;

public class InstanceMarkManager {
    static InstanceMarkManager _instance;
    private InstanceMarkManager() {
    }

    public static InstanceMarkManager GetInstance() {
        if (_instance == null)
            _instance = new InstanceMarkManager();

        return _instance;
    }

    /// <summary>
    /// Compares exact runtime types, so a subclass of EnemyMark, for example, falls to the last
    /// branch. Returns 0 when the template is missing, and always for TowerMark. Any other type,
    /// such as DecorationMark or EndPointMark, uses its own id.
    /// </summary>
    public static int GetResID(InstanceMark mark)
    {
        int resourseId = 0;
        if (mark.GetType() == typeof(EnemyMark) || mark.GetType() == typeof(BossMark))
        {
            MonsterTemplateVO monsterTemplate = StaticDataCenter.GetMonsterTemplate(mark.id);
            if (monsterTemplate != null)
            {
                resourseId = monsterTemplate.model;
            }
        }
        else if (mark.GetType() == typeof(NpcMark))
        {
            HeroTemplateVO heroTemplate = StaticDataCenter.GetHeroTemplate(mark.id);
            if (heroTemplate != null)
            {
                resourseId = heroTemplate.model;
            }
        }
        else if (mark.GetType() == typeof(InteractiveMark))
        {
            SceneInteractiveTemplateVO templateVO = StaticDataCenter.GetSceneInteractiveTemplate(mark.id);
            if (templateVO != null)
            {
                resourseId = templateVO.showID;
            }
        }
        else if (mark.GetType() == typeof(TowerMark))
        {
            
        }
        else // DecorationMark etc.
        {
            resourseId = mark.id;
        }
        return resourseId;
    }

    public void GetAssetBundleName(InstanceMark mark)
    {
        int resourseId = GetResID(mark);
        // A resource id of 0 adds nothing, so tower marks and marks with missing templates get no
        // main asset.
        if (resourseId > 0)
        {
            mark.AddAsset(GetAssetBundleNameByResourseId(resourseId),true);
        }
    }

    /// <summary>
    /// Returns 0 when no template exists for the id.
    /// </summary>
    public static int GetModelChangeByResourseId(int id)
    {
        InstanceMarkTemplateVO templateModel = InstanceMarkTemplateVODataCenter.GetTemplateVO(id, true);
        if (templateModel == null)
        {
            return 0;
        }
        return templateModel.change;
    }

    public static string GetAssetBundleNameByResourseId(int id)
    {
        InstanceMarkTemplateVO templateModel = InstanceMarkTemplateVODataCenter.GetTemplateVO(id, true);
        if (templateModel == null)
        {
            return null;
        }
        // Picks the HD bundle name when Config.HD_VERSION is set; returns null when no template
        // exists.
        if (Config.HD_VERSION)
        {
            return templateModel.hdAssetBundleName;
        }
        return templateModel.assetBundleName;
    }


}
