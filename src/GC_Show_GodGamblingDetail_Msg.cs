/*
 * Moves an activity detail reply of feedback, activity id, 64-bit start and end times and a jumpTo
 * string, followed by an optional byte block, with Write mirroring Read.
 */
using FengBao_StaticData;

public class GC_Show_GodGamblingDetail_Msg {

    public int feedback /** int 32-bit */;

    public int activityId /** int 32-bit */;

    public long startTime /** int 64-bit */;

    public long endTime /** int 64-bit */;

    /// <summary>
    /// 跳转
    /// </summary>
    public string jumpTo;

    public short optionalSize;

    public byte[] optionalData;

    public GC_Show_GodGamblingDetail_Msg() {

	}

    public void Read(MsgReader reader) {
		feedback = reader.readInt();
		activityId = reader.readInt();
		startTime = reader.readLong();
		endTime = reader.readLong();
		// jumpTo is variable length, so the optional size starts right after its encoded bytes.
		jumpTo = reader.readUTF();
        optionalSize = reader.readShort();
        
		if (optionalSize > 0) {
			optionalData = reader.readBytes(optionalSize);
		}

	}

	public void Write(MsgWriter writer) {
		
		writer.writeInt((int)feedback);
		writer.writeInt((int)activityId);
		writer.writeLong((long)startTime);
		writer.writeLong((long)endTime);
        writer.writeUTF(jumpTo);
        // If the size and the array disagree, a lone 0 size is written.
        if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort(0);
		} else {
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}

}
