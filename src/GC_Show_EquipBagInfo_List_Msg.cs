/*
 * Encodes a bag contents reply: feedback, a 32-bit bag type, a count-prefixed list of equipment
 * bag entries, then an optional byte block, with Write emitting the fields in the order Read
 * consumes them.
 */
using FengBao_StaticData;
using System.Collections.Generic;

public class GC_Show_EquipBagInfo_List_Msg {

    public int feedback /** int 32-bit */;

    /// <summary>
    /// 背包类型
    /// </summary>
    public int bagType /** int 32-bit */;

    /// <summary>
    /// 装备信息列表
    /// </summary>
    public List<EquipBagInfo> showEquipBagList = new List<EquipBagInfo>();

    public short optionalSize;

    public byte[] optionalData;

    public GC_Show_EquipBagInfo_List_Msg() {
	}

    public void Read(MsgReader reader) {
		feedback = reader.readInt();
		// bagType precedes the list count in the stream.
		bagType = reader.readInt();
        {
        // A count of zero reads nothing. Otherwise each entry decodes itself and is appended.
        int showEquipBagListSize = reader.readInt();
        for (int i = 0; i< showEquipBagListSize; ++i) {
            EquipBagInfo item = new EquipBagInfo();
            item.Read(reader);
            showEquipBagList.Add(item);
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
        // The count is taken from the list when writing, so it always equals the number of entries
        // that follow.
        int showEquipBagListSize = showEquipBagList.Count;
        writer.writeInt(showEquipBagListSize);
        for (int i = 0; i < showEquipBagListSize; ++i) {
            EquipBagInfo item = showEquipBagList[i];
            item.Write(writer);
        }
        }
        // Mismatched optional data is dropped and a 0 size is written.
        if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort(0);
		} else {
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}

}
