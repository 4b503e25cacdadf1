/*
 * Encodes an item bag reply: feedback, a 32-bit bag type, a count-prefixed list of item bag
 * entries and an optional byte block, read and written in the same order.
 */
using FengBao_StaticData;
using System.Collections.Generic;

public class GC_Show_ItemBagInfo_List_Msg {

    public int feedback /** int 32-bit */;

    /// <summary>
    /// 背包类型
    /// </summary>
    public int bagType /** int 32-bit */;

    public List<ItemBagInfo> showItemBagList = new List<ItemBagInfo>();

    public short optionalSize;

    public byte[] optionalData;

    public GC_Show_ItemBagInfo_List_Msg() {
	}

    public void Read(MsgReader reader) {
		feedback = reader.readInt();
		// bagType is read before the list count.
		bagType = reader.readInt();
        {
        // Each entry decodes itself in turn and is appended to showItemBagList.
        int showItemBagListSize = reader.readInt();
        for (int i = 0; i< showItemBagListSize; ++i) {
            ItemBagInfo item = new ItemBagInfo();
            item.Read(reader);
            showItemBagList.Add(item);
        }
        }
        optionalSize = reader.readShort();
        
		if (optionalSize > 0) {
			optionalData = reader.readBytes(optionalSize);
		}

	}

	public void Write(MsgWriter writer) {
		
		writer.writeInt((int)feedback);
		writer.writeInt((int)bagType);
        {
        // The written count always equals the number of entries emitted next.
        int showItemBagListSize = showItemBagList.Count;
        writer.writeInt(showItemBagListSize);
        for (int i = 0; i < showItemBagListSize; ++i) {
            ItemBagInfo item = showItemBagList[i];
            item.Write(writer);
        }
        }
        // An absent or mismatched optional block writes only size 0.
        if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort(0);
		} else {
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}

}
