/*
 * Handles artifact messages. Full and partial bag lists go to ArtifactDataCenter and then refresh
 * the hero-equipment red point. Inherit and split results are passed straight through, and
 * auto-strengthen stop notices become pop-up text.
 */
using UnityEngine;

public class ArtifactGCHandler
{
    public ArtifactGCHandler()
    {
    }
    // 神器列表
    public static void GC_Show_Artifact_List(GC_Show_Artifact_List_Msg msg)
    {
        ArtifactDataCenter.ReceiveArtifactInBag(msg.showArtifactList);
        RedPointManager.GetInstance().HeroHasStrongEquip();
    }

    // 神器列表更新
    public static void GC_UpDate_Artifact_List(GC_UpDate_Artifact_List_Msg msg)
    {
        // statusType travels with the changed entries; ArtifactDataCenter decides how to apply
        // them.
        ArtifactDataCenter.UpdateArtifactInBag(msg.updateArtifactList, msg.statusType);
        RedPointManager.GetInstance().HeroHasStrongEquip();
    }

    // 穿戴神器
    public static void GC_Equip_Artifact(GC_Equip_Artifact_Msg msg)
    {
    }
    
    // 强化神器
    public static void GC_Streng_Artifact(GC_Streng_Artifact_Msg msg)
    {
    }

    // 快速强化神器
    public static void GC_Quick_Streng_Artifact(GC_Quick_Streng_Artifact_Msg msg)
    {
    }

    // 进阶神器
    public static void GC_Advance_Artifact(GC_Advance_Artifact_Msg msg)
    {
    }

    // 精炼神器
    public static void GC_Succinct_Artifact(GC_Succinct_Artifact_Msg msg)
    {
    }

    // 传承神器
    public static void GC_Transmit_Artifact(GC_Transmit_Artifact_Msg msg)
    {
        ArtifactDataCenter.ReceiveInheritArtifactResult(msg);
    }

    // 废容神器
    public static void GC_Resolve_Artifact(GC_Resolve_Artifact_Msg msg)
    {
        ArtifactDataCenter.ReceiveSplitArtifactResult(msg);
    }

    // 神器自动强化
    public static void GC_Automatic_Streng_Artifact(GC_Automatic_Streng_Artifact_Msg msg)
    {
        // stopType picks the text. With 1, the pause text is formatted with luck consumed and luck
        // gained. With 2, the level-up text is formatted with luck consumed. Any other value
        // leaves result empty, and nothing pops up. For example, stopType 2 with consumeLuck 30
        // shows the level-up text filled with 30.
        string result = string.Empty;
        if (msg.stopType == 1)
        {
            result = string.Format(StormLocalization.Get("Artifact_Auto_Streng_Pause"),msg.consumeLuck,msg.addLuck);
        }
        else if(msg.stopType==2)
        {
            result = string.Format(StormLocalization.Get("Artifact_Auto_Streng_LevelUp"),msg.consumeLuck);
        }
        if (!string.IsNullOrEmpty(result))
        {
            UIPopTipsManager.PopText(result);
        }
    }
}
