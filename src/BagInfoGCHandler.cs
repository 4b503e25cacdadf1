/*
 * Passes full and incremental bag lists of equipment and materials to BagDataCenter, then
 * re-checks red points. Equipment changes re-check strong gear, and material changes re-check
 * fragment compositing. Compose results go out as a DynamicDataCenter event.
 */
using UnityEngine;

public class BagInfoGCHandler
{
    public BagInfoGCHandler()
    {
    }

    // 背包装备列表
    public static void GC_Show_EquipBagInfo_List(GC_Show_EquipBagInfo_List_Msg msg)
    {
        BagDataCenter.ReceiveEquipInBag(msg);
        RedPointManager.GetInstance().HeroHasStrongEquip();
    }

    // 背包材料列表
    public static void GC_Show_ItemBagInfo_List(GC_Show_ItemBagInfo_List_Msg msg)
    {
        BagDataCenter.ReceiveItemOrFragmentInBag(msg);
        RedPointManager.GetInstance().EquipFragmentCanComposite();
    }
    
    // 背包装备列表更新
    public static void GC_UpDate_EquipBagInfo_List(GC_UpDate_EquipBagInfo_List_Msg msg)
    {
        BagDataCenter.UpdateEquipInBag(msg);
        RedPointManager.GetInstance().HeroHasStrongEquip();
    }

    // 背包材料列表更新
    public static void GC_UpDate_ItemBagInfo_List(GC_UpDate_ItemBagInfo_List_Msg msg)
    {
        BagDataCenter.UpdateItemOrFragmentInBag(msg);
        RedPointManager.GetInstance().EquipFragmentCanComposite();
    }

    // 碎片或者装备合成
    public static void GC_Compose_BagInfo(GC_Compose_BagInfo_Msg msg)
    {
        // The compose result goes out with the message as payload; this class stores nothing from
        // it.
        DynamicDataCenter.ReceiveData(EmDataType.BAG_COMPOSE_EQUIP, msg);
    }
}
