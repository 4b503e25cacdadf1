/*
 * Encodes a counted list of SellBagInfo and then the short-length trailer. The int count precedes
 * the elements so Read knows how many to consume. Each element serializes itself through the same
 * reader or writer in turn.
 */
using System.Collections.Generic;


public class CG_BatchSell_BagInfo_Msg
{

    public List<SellBagInfo> sellBagList = new List<SellBagInfo>();
    public short optionalSize;
    public byte[] optionalData;

    public void Read(MsgReader reader)
    {
        // Zero or negative counts read no elements; each decoded entry is appended to sellBagList.
        int sellBagListSize = reader.readInt();
        for (int i = 0; i < sellBagListSize; i++)
        {
            SellBagInfo _sellBagList = new SellBagInfo();
            _sellBagList.Read(reader);
            sellBagList.Add(_sellBagList);
        }
        
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        // The count written always equals the number of elements sent after it.
        int sellBagListSize = (int)sellBagList.Count;
        writer.writeInt(sellBagListSize);
        for (int i = 0; i < sellBagListSize; i++)
        {
            sellBagList[i].Write(writer);
        }
        
        if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize)
        {
            writer.writeShort(0);
        }
        else
        {
            writer.writeShort(optionalSize);
            writer.writeBytes(optionalData);
        }
    }
}
