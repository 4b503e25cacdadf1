/// <summary>
/// Holds a ranking reply with feedback, rank type and rank position as 32-bit ints, plus a 64-bit
/// rank value, followed by an optional byte block, all read and written in that order.
/// </summary>
public class GC_Self_Rank_Msg {

    public int feedback /** int 32-bit */;

    /// <summary>
    /// 排行榜类型
    /// </summary>
    public int rankType /** int 32-bit */;

    /// <summary>
    /// Read as the third 32-bit integer, after feedback and rankType.
    /// </summary>
    public int rank /** int 32-bit */;

    /// <summary>
    /// 排行榜数值
    /// </summary>
    public long rankValue /** int 64-bit */;

    public short optionalSize;

    public byte[] optionalData;

    public GC_Self_Rank_Msg() {

	}

    public void Read(MsgReader reader) {
		feedback = reader.readInt();
		rankType = reader.readInt();
		rank = reader.readInt();
		rankValue = reader.readLong();
        optionalSize = reader.readShort();
        
		if (optionalSize > 0) {
			optionalData = reader.readBytes(optionalSize);
		}

	}

	public void Write(MsgWriter writer) {
		
		writer.writeInt((int)feedback);
		writer.writeInt((int)rankType);
		writer.writeInt((int)rank);
		writer.writeLong((long)rankValue);
        // Writing falls back to a single 0 size unless the size and the array length agree.
        if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort(0);
		} else {
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}

}
