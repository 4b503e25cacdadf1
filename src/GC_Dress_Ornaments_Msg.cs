/// <summary>
/// Holds an int feedback code plus an optional byte block; Read and Write move them in the same
/// order, with the block sent as a short length followed by its bytes.
/// </summary>
public class GC_Dress_Ornaments_Msg{
	public int feedback;
	public short optionalSize;
	public byte[] optionalData;
	public GC_Dress_Ornaments_Msg(){
	}
	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		optionalSize = reader.readShort();
		// A length of zero or less reads no bytes and leaves optionalData untouched.
		if(optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}
	public void Write(MsgWriter writer)
	{
		writer.writeInt(this.feedback);
		if(this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize)
		{
			writer.writeShort(0);
		}
		else
		{
			writer.writeShort(this.optionalSize);
			writer.writeBytes(this.optionalData);
		}
	}
}
