/// <summary>
/// Holds a reply that is just a 32-bit feedback code followed by an optional byte block, whose
/// 16-bit size comes first.
/// </summary>
public class GC_Select_Att_Msg {

    public int feedback /** int 32-bit */;

    public short optionalSize;

    public byte[] optionalData;

    public GC_Select_Att_Msg() {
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
        // The bytes go out only when the size is nonzero and matches the array length.
        if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort(0);
		} else {
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}

}
