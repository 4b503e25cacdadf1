/// <summary>
/// Holds a reply with only a 32-bit feedback code and an optional byte block prefixed by its 16-bit
/// size.
/// </summary>
public class GC_Send_WorldOut_Msg {

    public int feedback /** int 32-bit */;

    public short optionalSize;

    public byte[] optionalData;

    public GC_Send_WorldOut_Msg() {
	}

    public void Read(MsgReader reader) {
		feedback = reader.readInt();
        optionalSize = reader.readShort();
        
		if (optionalSize > 0) {
			optionalData = reader.readBytes(optionalSize);
		}

	}

	public void Write(MsgWriter writer) {
		
		writer.writeInt((int)feedback);
        // A null array, or one whose length differs from optionalSize, is dropped and a 0 size is
        // written instead.
        if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort(0);
		} else {
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}

}
