/// <summary>
/// Encodes a reply consisting of a 32-bit feedback code and then an optional byte block preceded by
/// a 16-bit size.
/// </summary>
public class GC_Share_Msg {

    public int feedback /** int 32-bit */;

    public short optionalSize;

    public byte[] optionalData;

    public GC_Share_Msg() {
	}

    public void Read(MsgReader reader) {
		feedback = reader.readInt();
        // Bytes are read only for a positive size.
        optionalSize = reader.readShort();
        
		if (optionalSize > 0) {
			optionalData = reader.readBytes(optionalSize);
		}

	}

	public void Write(MsgWriter writer) {
		
		writer.writeInt((int)feedback);
        if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort(0);
		} else {
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}

}
