/*
 * Moves a ballot overview reply: feedback, the 32-bit integers canBallot and isBest, a
 * count-prefixed list of ballot entries, then an optional byte block. Read and Write follow the
 * same field order.
 */
using FengBao_StaticData;
using System.Collections.Generic;

public class GC_Show_Ballot_Msg {

    public int feedback /** int 32-bit */;

    /// <summary>
    /// 我是否能投票
    /// </summary>
    public int canBallot /** int 32-bit */;

    /// <summary>
    /// 我的投稿是否最佳
    /// </summary>
    public int isBest /** int 32-bit */;

    /// <summary>
    /// BallotsList
    /// </summary>
    public List<BallotBean> BallotsList = new List<BallotBean>();

    public short optionalSize;

    public byte[] optionalData;

    public GC_Show_Ballot_Msg() {

	}

    public void Read(MsgReader reader) {
		feedback = reader.readInt();
		// canBallot and isBest are plain ints on the wire and are read in this order before the
		// list.
		canBallot = reader.readInt();
		isBest = reader.readInt();
        {
        // Entries decode one after another from the stream and are appended to BallotsList.
        int BallotsListSize = reader.readInt();
        for (int i = 0; i< BallotsListSize; ++i) {
            BallotBean item = new BallotBean();
            item.Read(reader);
            BallotsList.Add(item);
        }
        }
        optionalSize = reader.readShort();
        
		if (optionalSize > 0) {
			optionalData = reader.readBytes(optionalSize);
		}

	}

	public void Write(MsgWriter writer) {
		
		writer.writeInt((int)feedback);
		writer.writeInt((int)canBallot);
		writer.writeInt((int)isBest);
        {
        int BallotsListSize = BallotsList.Count;
        writer.writeInt(BallotsListSize);
        for (int i = 0; i < BallotsListSize; ++i) {
            BallotBean item = BallotsList[i];
            item.Write(writer);
        }
        }
        // A size that does not match optionalData writes a bare 0 and no bytes.
        if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort(0);
		} else {
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}

}
