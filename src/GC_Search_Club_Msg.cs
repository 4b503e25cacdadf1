/*
 * Serializes a reply listing clubs: a feedback code, a 32-bit count with that many club entries,
 * and an optional byte block guarded by a 16-bit size. Read and Write handle these in identical
 * order.
 */
using FengBao_StaticData;
using System.Collections.Generic;

public class GC_Search_Club_Msg {

    public int feedback /** int 32-bit */;

    /// <summary>
    /// 公会列表
    /// </summary>
    public List<ClubInfoBean> clubList = new List<ClubInfoBean>();

    public short optionalSize;

    public byte[] optionalData;

    public GC_Search_Club_Msg() {
	}

    public void Read(MsgReader reader) {
		feedback = reader.readInt();
        {
        // Entries are appended to the existing list in stream order, and each consumes its own
        // bytes before the next one starts.
        int clubListSize = reader.readInt();
        for (int i = 0; i< clubListSize; ++i) {
            ClubInfoBean item = new ClubInfoBean();
            item.Read(reader);
            clubList.Add(item);
        }
        }
        optionalSize = reader.readShort();
        
		// A size of zero or below skips the byte read.
		if (optionalSize > 0) {
			optionalData = reader.readBytes(optionalSize);
		}

	}

	public void Write(MsgWriter writer) {
		
		writer.writeInt((int)feedback);
        {
        int clubListSize = clubList.Count;
        writer.writeInt(clubListSize);
        for (int i = 0; i < clubListSize; ++i) {
            ClubInfoBean item = clubList[i];
            item.Write(writer);
        }
        }
        // For example, size 5 with a 5-byte array writes 5 and then the bytes, while any mismatch
        // writes 0 alone.
        if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort(0);
		} else {
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}

}
