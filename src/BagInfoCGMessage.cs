/*
 * Builds bag requests for listing, sorting, batch selling, using and composing. Each gets a writer
 * by id, writes its fields, ends with a zero short and sends with needWait.
 */
using System.Collections.Generic;

public class BagInfoCGMessage:CGMessage
{
    public static void CG_Show_BagInfo_List(int bagType, bool needWait = true)
    {
        msgWriter = ObtainWriter(10200);

        // bagType is sent as given, and the single request id 10200 serves every bag type.
        msgWriter.writeInt(bagType);

        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_Sort_BagInfo(int bagType, bool needWait = true)
    {
        msgWriter = ObtainWriter(10203);

        msgWriter.writeInt(bagType);

        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_BatchSell_BagInfo(List<SellBagInfo> sellBagList, bool needWait = true)
    {
        msgWriter = ObtainWriter(10204);

        // Each SellBagInfo writes itself after an int count. An empty list sends a count of 0 with
        // no entries, and a null list throws before sending.
        int len = sellBagList.Count;
        msgWriter.writeInt(len);
        for (int i = 0; i < len;i++ )
        {
            sellBagList[i].Write(msgWriter);
        }
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_UseItem_BagInfo(long itemKey, int count, bool needWait = true)
    {
        msgWriter = ObtainWriter(10207);

        // The item key is written before the use count.
        msgWriter.writeLong(itemKey);
        msgWriter.writeInt(count);

        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_Compose_BagInfo(long itemFragmentKey, bool needWait = true)
    {
        msgWriter = ObtainWriter(10208);

        msgWriter.writeLong(itemFragmentKey);

        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }
}
