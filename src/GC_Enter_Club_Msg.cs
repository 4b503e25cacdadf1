/// <summary>
/// Serializes an int feedback code followed by an optional block, written as a short length and
/// then the bytes when the length is positive.
/// </summary>
public class GC_Enter_Club_Msg{
	public int feedback;
	public short optionalSize;
	public byte[] optionalData;
	public GC_Enter_Club_Msg(){
	}
	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		optionalSize = reader.readShort();
		if(optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}
	public void Write(MsgWriter writer)
	{
		writer.writeInt(this.feedback);
		// Any mismatch between optionalSize and the array falls back to length 0, so a reader
		// never expects bytes that were not sent.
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
