/// <summary>
/// Receives bag replies and passes them to BagInfoGCHandler. CollectObservers registers five ids.
/// Each reader fills its message from the MsgReader and forwards it only if
/// MUtils.ShowGCMessageError returns false for its feedback.
/// </summary>
public class BagInfoGCMessage:GCMessage
{
    protected override void CollectObservers()
    {
        // Equipment bags and item bags arrive under separate ids, both for the full list (10201,
        // 10202) and for updates (10205, 10206), and each id has its own reader and handler.
        Register(10201, GC_Show_EquipBagInfo_List);
        Register(10202, GC_Show_ItemBagInfo_List);
        Register(10205, GC_UpDate_EquipBagInfo_List);
        Register(10206, GC_UpDate_ItemBagInfo_List);

        // Compose is the only reply here whose id, 10209, is one above a BagInfoCGMessage request.
        // The sort, sell and use requests have no reply registered in this class.
        Register(10209, GC_Compose_BagInfo);
    }

    public void GC_Show_EquipBagInfo_List(MsgReader reader)
    {
        GC_Show_EquipBagInfo_List_Msg resp = new GC_Show_EquipBagInfo_List_Msg();
        resp.Read(reader);
        if (MUtils.ShowGCMessageError(resp.feedback) == false)
        {
            BagInfoGCHandler.GC_Show_EquipBagInfo_List(resp);

        }
        
    }

    public void GC_Show_ItemBagInfo_List(MsgReader reader)
    {
        GC_Show_ItemBagInfo_List_Msg resp = new GC_Show_ItemBagInfo_List_Msg();
        resp.Read(reader);
        if (MUtils.ShowGCMessageError(resp.feedback) == false)
        {
            BagInfoGCHandler.GC_Show_ItemBagInfo_List(resp);

        }
    }

    public void GC_UpDate_EquipBagInfo_List(MsgReader reader)
    {
        GC_UpDate_EquipBagInfo_List_Msg resp = new GC_UpDate_EquipBagInfo_List_Msg();
        resp.Read(reader);
        if (MUtils.ShowGCMessageError(resp.feedback) == false)
        {
            BagInfoGCHandler.GC_UpDate_EquipBagInfo_List(resp);

        }
    }

    public void GC_UpDate_ItemBagInfo_List(MsgReader reader)
    {
        GC_UpDate_ItemBagInfo_List_Msg resp = new GC_UpDate_ItemBagInfo_List_Msg();
        resp.Read(reader);
        if (MUtils.ShowGCMessageError(resp.feedback) == false)
        {
            BagInfoGCHandler.GC_UpDate_ItemBagInfo_List(resp);

        }
    }

    public void GC_Compose_BagInfo(MsgReader reader)
    {
        GC_Compose_BagInfo_Msg resp = new GC_Compose_BagInfo_Msg();
        resp.Read(reader);
        if (MUtils.ShowGCMessageError(resp.feedback) == false)
        {
            BagInfoGCHandler.GC_Compose_BagInfo(resp);
        }
    }
}
