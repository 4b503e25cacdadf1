/// <summary>
/// Carries a feedback code and a 32-bit sendTimes value, then an optional size-prefixed byte block,
/// with Write mirroring Read field by field.
/// </summary>
public class GC_SendClubGift_Msg {

    public int feedback /** int 32-bit */;

    public int sendTimes /** int 32-bit */;

    public short optionalSize;

    public byte[] optionalData;

    public GC_SendClubGift_Msg() {

	}

    public void Read(MsgReader reader) {
		feedback = reader.readInt();
		// sendTimes comes directly after feedback in the stream.
		sendTimes = reader.readInt();
        optionalSize = reader.readShort();
        
		if (optionalSize > 0) {
			optionalData = reader.readBytes(optionalSize);
		}

	}

	public void Write(MsgWriter writer) {
		
		writer.writeInt((int)feedback);
		writer.writeInt((int)sendTimes);
        if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort(0);
		} else {
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}

}
