/// <summary>
/// Routes equipment messages either to UIEquipEnhanceAndRefiningPanel.instance or to BagDataCenter.
/// Strengthen and auto-strengthen results reach only the panel and are dropped when no panel
/// instance exists. Refine info and refine updates always go to BagDataCenter. The confirm reply
/// does both, calling OnRefineReplaceSucced before UpdateEquipRefineDatas, so the panel callback
/// runs before the bag data changes. Dress, unsnatch, quick-dress and artifact replies have empty
/// bodies.
/// </summary>
public class EquipGCHandler
{
    public static void GC_Dress_Equip(GC_Dress_Equip_Msg msg)
    {
    }

    public static void GC_Unsnatch_Equip(GC_Unsnatch_Equip_Msg msg)
    {
    }

    public static void GC_QuickDress_Equip(GC_QuickDress_Equip_Msg msg)
    {
    }

    public static void GC_Streng_Equip(GC_Streng_Equip_Msg msg)
    {
        if (UIEquipEnhanceAndRefiningPanel.instance != null)
        {
            UIEquipEnhanceAndRefiningPanel.instance.OnStrengthenSucced(msg);
        }
    }

    public static void GC_QuickStreng_Equip(GC_QuickStreng_Equip_Msg msg)
    {
        if (UIEquipEnhanceAndRefiningPanel.instance != null)
        {
            UIEquipEnhanceAndRefiningPanel.instance.OnAutoStrengthenFinished(msg);
        }
    }

    public static void GC_Equip_SuccinctInfo(GC_Equip_SuccinctInfo_Msg msg)
    {
        BagDataCenter.ReceiveEquipRefineDatas(msg);
    }

    public static void GC_Succinct_Equip(GC_Succinct_Equip_Msg msg)
    {
        BagDataCenter.UpdateEquipRefineDatas(msg);
    }

    public static void GC_SuccinctConfirm_Equip(GC_SuccinctConfirm_Equip_Msg msg)
    {
        if (UIEquipEnhanceAndRefiningPanel.instance != null)
        {
            UIEquipEnhanceAndRefiningPanel.instance.OnRefineReplaceSucced();
        }

        BagDataCenter.UpdateEquipRefineDatas(msg);
    }

    public static void GC_SuccinctPromotion_Equip(GC_SuccinctPromotion_Equip_Msg msg)
    {
        BagDataCenter.UpdateEquipRefineDatas(msg);
    }

    public static void GC_Streng_Artifact(GC_Streng_Artifact_Msg msg)
    {
    }
}
