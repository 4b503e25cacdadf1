/*
 * Transfers a reply of a feedback code, a 32-bit count followed by that many activity list
 * entries, and an optional byte block, with Write using the order Read expects.
 */
using FengBao_StaticData;
using System.Collections.Generic;

public class GC_Show_Activity_Msg {

    public int feedback /** int 32-bit */;

    public List<ActivityList> activityList = new List<ActivityList>();

    public short optionalSize;

    public byte[] optionalData;

    public GC_Show_Activity_Msg() {
	}

    public void Read(MsgReader reader) {
		feedback = reader.readInt();
        {
        // A zero count reads no entries. Otherwise each entry consumes its own bytes in sequence
        // and is appended to the list.
        int activityListSize = reader.readInt();
        for (int i = 0; i< activityListSize; ++i) {
            ActivityList item = new ActivityList();
            item.Read(reader);
            activityList.Add(item);
        }
        }
        optionalSize = reader.readShort();
        
		if (optionalSize > 0) {
			optionalData = reader.readBytes(optionalSize);
		}

	}

	public void Write(MsgWriter writer) {
		
		writer.writeInt((int)feedback);
        {
        int activityListSize = activityList.Count;
        writer.writeInt(activityListSize);
        for (int i = 0; i < activityListSize; ++i) {
            ActivityList item = activityList[i];
            item.Write(writer);
        }
        }
        // Any disagreement between optionalSize and the array writes just 0.
        if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort(0);
		} else {
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}

}
