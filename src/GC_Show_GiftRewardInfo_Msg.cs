/*
 * Carries a club gift reward reply: a feedback code, a 32-bit count and that many reward entries,
 * then an optional byte block, processed in the same order by Read and Write.
 */
using FengBao_StaticData;
using System.Collections.Generic;

public class GC_Show_GiftRewardInfo_Msg {

    public int feedback /** int 32-bit */;

    public List<ClubGiftRewardBean> clubGiftRewardList = new List<ClubGiftRewardBean>();

    public short optionalSize;

    public byte[] optionalData;

    public GC_Show_GiftRewardInfo_Msg() {
	}

    public void Read(MsgReader reader) {
		feedback = reader.readInt();
        {
        // Each reward entry reads its own fields from the reader and is appended after existing
        // items.
        int clubGiftRewardListSize = reader.readInt();
        for (int i = 0; i< clubGiftRewardListSize; ++i) {
            ClubGiftRewardBean item = new ClubGiftRewardBean();
            item.Read(reader);
            clubGiftRewardList.Add(item);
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
        // The count comes from the list at write time, matching the entries written after it.
        int clubGiftRewardListSize = clubGiftRewardList.Count;
        writer.writeInt(clubGiftRewardListSize);
        for (int i = 0; i < clubGiftRewardListSize; ++i) {
            ClubGiftRewardBean item = clubGiftRewardList[i];
            item.Write(writer);
        }
        }
        // Only a nonzero size equal to the array length sends the optional bytes.
        if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort(0);
		} else {
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}

}
