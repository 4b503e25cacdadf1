/*
 * Encodes a fund status reply: feedback, isActive and activeCount as 32-bit ints, a count-prefixed
 * list of fund reward entries, then an optional byte block, in an order both methods share.
 */
using FengBao_StaticData;
using System.Collections.Generic;

public class GC_Show_LevelUpFund_Msg {

    public int feedback /** int 32-bit */;

    /// <summary>
    /// 是否已激活
    /// </summary>
    public int isActive /** int 32-bit */;

    /// <summary>
    /// 激活人数
    /// </summary>
    public int activeCount /** int 32-bit */;

    public List<FundRewardInfo> fundRewardList = new List<FundRewardInfo>();

    public short optionalSize;

    public byte[] optionalData;

    public GC_Show_LevelUpFund_Msg() {
	}

    public void Read(MsgReader reader) {
		feedback = reader.readInt();
		// isActive travels as a full 32-bit int.
		isActive = reader.readInt();
		activeCount = reader.readInt();
        {
        // Fund reward entries decode in sequence and are appended after any existing items.
        int fundRewardListSize = reader.readInt();
        for (int i = 0; i< fundRewardListSize; ++i) {
            FundRewardInfo item = new FundRewardInfo();
            item.Read(reader);
            fundRewardList.Add(item);
        }
        }
        optionalSize = reader.readShort();
        
		if (optionalSize > 0) {
			optionalData = reader.readBytes(optionalSize);
		}

	}

	public void Write(MsgWriter writer) {
		
		writer.writeInt((int)feedback);
		writer.writeInt((int)isActive);
		writer.writeInt((int)activeCount);
        {
        // The count written here tells Read how many entries follow.
        int fundRewardListSize = fundRewardList.Count;
        writer.writeInt(fundRewardListSize);
        for (int i = 0; i < fundRewardListSize; ++i) {
            FundRewardInfo item = fundRewardList[i];
            item.Write(writer);
        }
        }
        // Optional bytes go out only when optionalSize is nonzero and equals the array length.
        if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort(0);
		} else {
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}

}
