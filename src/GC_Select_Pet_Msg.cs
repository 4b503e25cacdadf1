/// <summary>
/// Encodes and decodes a reply of a 32-bit feedback code plus an optional byte block, with both
/// methods handling the fields in the same order.
/// </summary>
public class GC_Select_Pet_Msg {

    public int feedback /** int 32-bit */;

    public short optionalSize;

    public byte[] optionalData;

    public GC_Select_Pet_Msg() {
	}

    public void Read(MsgReader reader) {
		feedback = reader.readInt();
        // A size of zero or below leaves optionalData unread.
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
