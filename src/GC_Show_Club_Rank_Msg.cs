/*
 * Transfers a club ranking reply: feedback, the player's own club name and 32-bit rank, a
 * count-prefixed list of ranked club entries, and an optional byte block, in an order shared by
 * Read and Write.
 */
using FengBao_StaticData;
using System.Collections.Generic;

public class GC_Show_Club_Rank_Msg {

    public int feedback /** int 32-bit */;

    /// <summary>
    /// 自己的公会名称
    /// </summary>
    public string myClubName;

    /// <summary>
    /// 自己的公会排名
    /// </summary>
    public int myClubRank /** int 32-bit */;

    public List<ClubRankInfoBean> clubRankList = new List<ClubRankInfoBean>();

    public short optionalSize;

    public byte[] optionalData;

    public GC_Show_Club_Rank_Msg() {

	}

    public void Read(MsgReader reader) {
		feedback = reader.readInt();
		// The club name string is variable length, so myClubRank can only be located after it is
		// consumed.
		myClubName = reader.readUTF();
		myClubRank = reader.readInt();
        {
        // Each ranked entry reads its own fields, and entries are appended to the existing list.
        int clubRankListSize = reader.readInt();
        for (int i = 0; i< clubRankListSize; ++i) {
            ClubRankInfoBean item = new ClubRankInfoBean();
            item.Read(reader);
            clubRankList.Add(item);
        }
        }
        optionalSize = reader.readShort();
        
		if (optionalSize > 0) {
			optionalData = reader.readBytes(optionalSize);
		}

	}

	public void Write(MsgWriter writer) {
		
		writer.writeInt((int)feedback);
        writer.writeUTF(myClubName);
		writer.writeInt((int)myClubRank);
        {
        int clubRankListSize = clubRankList.Count;
        writer.writeInt(clubRankListSize);
        for (int i = 0; i < clubRankListSize; ++i) {
            ClubRankInfoBean item = clubRankList[i];
            item.Write(writer);
        }
        }
        // Writes 0 alone if optionalSize is 0, optionalData is null or the two lengths differ.
        if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort(0);
		} else {
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}

}
