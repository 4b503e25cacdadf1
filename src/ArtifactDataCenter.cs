/*
 * Keeps the player's artifact bag as a list of wrapped entries, each pairing the server record
 * with its artifact template, its level template and precomputed flags for upgrading.
 * ReceiveArtifactInBag replaces the whole bag; UpdateArtifactInBag applies delete, add or modify
 * batches chosen by statusType. Both then re-evaluate red points and notify DynamicDataCenter that
 * artifact data changed. The query methods scan the same list linearly. Split and inherit replies
 * only raise flags and send a notification for listeners to act on.
 */
using System;
using System.Collections.Generic;

public class ArtifactDataCenter 
{
    /// <summary>
    /// 删除
    /// </summary>
    public static int UpdateDelete = 0;
    /// <summary>
    /// 新增
    /// </summary>
    public static int UpdateAdd = 1;
    /// <summary>
    /// 修改
    /// </summary>
    public static int UpdateModify = 2;

    /// <summary>
    /// 分解成功
    /// </summary>
    public static bool isSplitArtifactSuccess = false;
    /// <summary>
    /// 传承成功
    /// </summary>
    public static bool isInheritArtifactSuccess = false;
    /// <summary>
    /// 服务器传过来的神器包裹数据
    /// </summary>
    static List<ArtifactDataInfo> artifactInBag = new List<ArtifactDataInfo>();

    #region  服务器的数据
    /// <summary>
    /// 包裹
    /// </summary>
    /// <param name="msg"></param>
    public static void ReceiveArtifactInBag(List<ArtifactData> msg)
    {
        // Starts from a new list rather than clearing the old one, so a list obtained earlier from
        // GetServerArtifactList keeps the old contents.
        artifactInBag = new List<ArtifactDataInfo>();
        foreach (ArtifactData info in msg)
        {
            artifactInBag.Add(TurnArtifactDataType(info));
        }
        //判断是否可以升级可以显示红点
        RedPointManager.GetInstance().HeroHasStrongEquip();
        DynamicDataCenter.ReceiveData(EmDataType.ArtifactData);
    }
    /// <summary>
    /// 神器状态改变包裹
    /// </summary> 
    /// <param name="msgDataLst"></param>
    /// <param name="statusType"></param>
    public static void UpdateArtifactInBag(List<ArtifactData> msgDataLst, int statusType)
    {
        if (statusType == UpdateDelete)
        {
            foreach (ArtifactData msg in msgDataLst)
            {
                // Walks backwards so that RemoveAt does not shift an unchecked entry into the slot
                // just handled; every entry with the matching key is removed.
                for (int i = artifactInBag.Count - 1; i >= 0; i--)
                {
                    if (artifactInBag[i].artifactBagInfo.artifactKey == msg.artifactKey)
                    {
                        artifactInBag.RemoveAt(i);
                    }
                }
            }
        }
        else if (statusType == UpdateAdd)
        {
            foreach (ArtifactData info in msgDataLst)
            {
                artifactInBag.Add(TurnArtifactDataType(info));
            }
        }
        else if (statusType == UpdateModify)
        {
            foreach (ArtifactData msg in msgDataLst)
            {
                for (int i = 0; i < artifactInBag.Count; i++)
                {
                    if (artifactInBag[i].artifactBagInfo.artifactKey == msg.artifactKey)
                    {
                        // The old and new values must be compared before the assignment below
                        // overwrites the record: a grade rise opens the advance-success panel, and
                        // a level rise plays the level-up effect, but only while the strengthen
                        // panel is active.
                        if (artifactInBag[i].artifactBagInfo.artifactGrade < msg.artifactGrade
                            && UIArtifactStrongAndAdvancePanel.instance != null
                            && MUtils.IsActive(UIArtifactStrongAndAdvancePanel.instance.transform))
                        {
                            UIPanelManagerMainCity.GetInstance().OpenPanel("UIArtifactAdvanceSuccessPanel", artifactInBag[i].artifactBagInfo, msg);
                        }
                        if (artifactInBag[i].artifactBagInfo.lv < msg.lv
                            && UIArtifactStrongAndAdvancePanel.instance != null
                            && MUtils.IsActive(UIArtifactStrongAndAdvancePanel.instance.transform))
                        {
                            UIArtifactStrongAndAdvancePanel.instance.OnArtifactLevelUp(artifactInBag[i].artifactBagInfo, msg);
                        }
                        // Unlike the two checks above, this one requires only that the panel
                        // instance exists, not that it is active.
                        if (artifactInBag[i].artifactBagInfo.artifactLuck < msg.artifactLuck && UIArtifactStrongAndAdvancePanel.instance != null)
                        {
                            UIArtifactStrongAndAdvancePanel.instance.strongerPanel.OnArtifactStrengthAttValueUp(artifactInBag[i].artifactBagInfo, msg);
                        }

                        // artifactTempVO is left as it was built when the entry was added; only
                        // the record, the level template and the flags are refreshed.
                        artifactInBag[i].artifactBagInfo = msg;
                        // Uses the same derivation as TurnArtifactDataType, and the two must stay
                        // in step: level template id = grade * 100 + lv.
                        artifactInBag[i].artifactLevelTempVO = ArtifactLevelTemplateVODataCenter.GetTemplateVO(msg.artifactGrade * 100 + msg.lv, true);
                        artifactInBag[i].isUpLevel = artifactInBag[i].artifactLevelTempVO.nextLevelId != 0;
                        artifactInBag[i].isUpGrade = !artifactInBag[i].isUpLevel && ArtifactLevelTemplateVODataCenter.GetTemplateVO((msg.artifactGrade + 1) * 100 + 1, false) != null;
                        artifactInBag[i].isReachTop = !artifactInBag[i].isUpLevel && !artifactInBag[i].isUpGrade;
                    }
                }
            }
        }
        //判断是否可以升级可以显示红点
        RedPointManager.GetInstance().HeroHasStrongEquip();
        DynamicDataCenter.ReceiveData(EmDataType.ArtifactData);
    }
    /// <summary>
    /// 服务器传过来的神器包裹数据
    /// </summary>
    /// <returns></returns>
    public static List<ArtifactDataInfo> GetServerArtifactList()
    {
        return artifactInBag;
    }
    /// <summary>
    /// 获取某神器在背包中的位置
    /// </summary>
    /// <param name="data"></param>
    /// <returns></returns>
    public static int GetServerArtifactIndex(ArtifactDataInfo data)
    {
        foreach (ArtifactDataInfo info in artifactInBag)
        {
            if (info.artifactBagInfo.artifactKey == data.artifactBagInfo.artifactKey)
            {
                // IndexOf finds the same object that matched the key, so the result is its
                // position; -1 means no entry has that key.
                return artifactInBag.IndexOf(info);
            }
        }
        return -1;
    }

    /// <summary>
    /// 获得可以强化的神器
    /// </summary>
    /// <returns></returns>
    public static List<ArtifactDataInfo> GetCanStrongerArtifactList()
    {
        List<ArtifactDataInfo> artifactLst = new List<ArtifactDataInfo>();
        foreach (ArtifactDataInfo info in artifactInBag)
        {
            if (info.isUpLevel)
                artifactLst.Add(info);
        }
        return artifactLst;
    }

    /// <summary>
    /// 服务器转的包裹神器数据转为本地神器数据类型
    /// </summary>
    /// <param name="info"></param>
    /// <returns></returns>
    public static ArtifactDataInfo TurnArtifactDataType(ArtifactData info)
    {
        // Wraps one server record with its templates. Example: grade 3 and lv 7 use level template
        // 307; if its nextLevelId is nonzero it can level up; otherwise it can upgrade if template
        // 401 exists; otherwise it has reached the top.
        var artifact = new ArtifactDataInfo();
        //背包神器数据
        artifact.artifactBagInfo = info;
        //神器模板数据
        artifact.artifactTempVO = ArtifactTemplateVODataCenter.GetTemplateVO(info.artifactId, true);
        //神器模型数据
        artifact.artifactLevelTempVO = ArtifactLevelTemplateVODataCenter.GetTemplateVO(info.artifactGrade * 100 + info.lv, true);
        artifact.isUpLevel = artifact.artifactLevelTempVO.nextLevelId != 0;
        artifact.isUpGrade = !artifact.isUpLevel && ArtifactLevelTemplateVODataCenter.GetTemplateVO((info.artifactGrade + 1) * 100 + 1, false) != null;
        artifact.isReachTop = !artifact.isUpLevel && !artifact.isUpGrade;

        return artifact;
    }

    /// <summary>
    /// 获取可以作为神器材料的某ID的神器数量
    /// </summary>
    /// <param name="ID"></param>
    /// <returns></returns>
    public static int GetCanBeMaterialArtifactCountByID(int ID)
    {
        int count = 0;
        foreach (ArtifactDataInfo info in artifactInBag)
        {
            // Only entries whose heroKey is 0 count, so artifacts assigned to a hero are never
            // offered as material.
            if (info.artifactTempVO.artifactID == ID && info.artifactBagInfo.heroKey == 0)
            {
                count++;
            }
        }
        return count;
    }

    /// <summary>
    /// 获取未被强化的某ID的神器数量
    /// </summary>
    /// <param name="ID"></param>
    /// <returns></returns>
    public static int GetNotEnhancedArtifactCountByID(int ID)
    {
        int count = 0;
        foreach (ArtifactDataInfo info in artifactInBag)
        {
            // Not enhanced means all of these hold: unassigned, level 1, still at the template's
            // basic grade, and exactly one refinement property whose value is 0.
            if (info.artifactTempVO.artifactID == ID 
                && info.artifactBagInfo.heroKey == 0
                && info.artifactBagInfo.lv == 1
                && info.artifactBagInfo.artifactGrade == info.artifactTempVO.basicgrade
                && info.artifactBagInfo.succinctPropList.Count == 1
                && info.artifactBagInfo.succinctPropList[0].propValue == 0)
            {
                count++;
            }
        }
        return count;
    }
    /// <summary>
    /// 获取某ID的神器在背包总数
    /// </summary>
    /// <param name="ID"></param>
    /// <returns></returns>
    public static int GetArtifactCountByID(int ID)
    {
        int count = 0;
        foreach (ArtifactDataInfo info in ArtifactDataCenter.artifactInBag)
        {
            if (info.artifactTempVO.artifactID == ID) count++;
        }
        return count;
    }
    /// <summary>
    /// 通过key获得某神器
    /// </summary>
    /// <param name="key"></param>
    /// <returns></returns>
    public static ArtifactDataInfo GetArtifactByKey(long key)
    {
        foreach (ArtifactDataInfo info in artifactInBag)
        {
            if (info.artifactBagInfo.artifactKey == key)
                return info;
        }
        return null;
    }

    /// <summary>
    /// Returns the first match; passing 0 yields the first unassigned artifact, since unassigned
    /// entries have heroKey 0.
    /// </summary>
    public static ArtifactDataInfo GetArtifactOnHero(long herokey)
    {
        foreach (ArtifactDataInfo info in artifactInBag)
        {
            if (info.artifactBagInfo.heroKey == herokey)
                return info;
        }
        return null;
    }
    /// <summary>
    /// 是否有属于此英雄ID的神器
    /// </summary>
    /// <param name="heroID"></param>
    /// <returns></returns>
    public static bool HasArtifactInBagByHeroID(int heroID)
    {
        foreach (ArtifactDataInfo info in artifactInBag)
        {
            if (info.artifactTempVO.ownHero == heroID)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 获取属于某英雄ID的神器
    /// </summary>
    /// <param name="heroID"></param>
    /// <returns></returns>
    public static List<ArtifactDataInfo> GetArtifactListByHeroID(int heroID)
    {
        // Always returns a list, empty when nothing matches, so callers need no null check.
        List<ArtifactDataInfo> artifactList = new List<ArtifactDataInfo>();
        if (artifactInBag != null)
        {
            foreach (ArtifactDataInfo info in artifactInBag)
            {
                if (info.artifactTempVO.ownHero == heroID)
                {
                    artifactList.Add(info);
                }
            }
        }
        return artifactList;
    }

    /// <summary>
    /// 获取属于某英雄ID的比已穿戴神器还要好的神器
    /// </summary>
    /// <param name="hero"></param>
    /// <returns></returns>
    public static List<ArtifactDataInfo> GetStrongArtifactListByHero(HeroData hero)
    {
        // The search uses the hero template's baseheroID, so artifacts owned by the base hero id
        // are compared.
        List<ArtifactDataInfo> AllArtifactList = GetArtifactListByHeroID(hero.heroTmpl.baseheroID);
        ArtifactDataInfo currentWearhinArtifact = null;
        if (AllArtifactList != null)
        {
            foreach (ArtifactDataInfo info in AllArtifactList)
            {
                if (info.artifactTempVO == null)
                {
                    continue;
                }
                if (info.artifactBagInfo.heroKey == hero.heroServerData.key)
                {
                    currentWearhinArtifact = info;
                    // Removing the worn artifact excludes it from the comparison; the break right
                    // after stops the foreach from continuing over the changed list.
                    AllArtifactList.Remove(info);
                    break;
                }
            }
        }
        // With nothing worn, every artifact owned by that hero counts as an improvement.
        if (currentWearhinArtifact == null)
        {
            return AllArtifactList;
        }
        else
        {
            List<ArtifactDataInfo> strongArtifactList = new List<ArtifactDataInfo>();
            foreach (ArtifactDataInfo info in AllArtifactList)
            {
                // Better means a higher grade, or the same grade with a higher level. Example:
                // worn grade 2 lv 5 keeps grade 3 lv 1 and grade 2 lv 6, but not grade 2 lv 5.
                if (info.artifactBagInfo.artifactGrade > currentWearhinArtifact.artifactBagInfo.artifactGrade)
                {
                    strongArtifactList.Add(info);
                }
                else if (info.artifactBagInfo.artifactGrade == currentWearhinArtifact.artifactBagInfo.artifactGrade
                    && info.artifactBagInfo.lv > currentWearhinArtifact.artifactBagInfo.lv)
                {
                    strongArtifactList.Add(info);
                }
            }
            return strongArtifactList;
        }
    }
    /// <summary>
    /// 分解神器返回
    /// </summary>
    /// <param name="msg"></param>
    public static void ReceiveSplitArtifactResult(GC_Resolve_Artifact_Msg msg)
    {
        // Only feedback 1000 sets the flag and sends the notification; any other value is ignored.
        if (msg.feedback == 1000)
        {
            isSplitArtifactSuccess = true;
            DynamicDataCenter.ReceiveData(EmDataType.Artifact_SplitOrInherit);
        }
    }

    /// <summary>
    /// 传承神器返回
    /// </summary>
    /// <param name="msg"></param>
    public static void ReceiveInheritArtifactResult(GC_Transmit_Artifact_Msg msg)
    {
        if (msg.feedback == 1000)
        {
            isInheritArtifactSuccess = true;

            DynamicDataCenter.ReceiveData(EmDataType.Artifact_SplitOrInherit);
        }
    }
    #endregion

    #region 消除全部数据

    /// <summary>
    /// 消除全部数据
    /// </summary>
    public static void RemoveAllDatas()
    {
        // Clears the existing list in place and drops the registered data and callbacks; the split
        // and inherit flags are not reset.
        artifactInBag.Clear();
        DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.ArtifactData);
    }
    #endregion
}
