/// <summary>
/// Serializes an int feedback code followed by the optional block, a short length and then bytes
/// only when that length is positive.
/// </summary>
public class GC_Free_Add_Physical_Msg{
	public int feedback;
	public short optionalSize;
	public byte[] optionalData;
	public GC_Free_Add_Physical_Msg(){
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
		// If optionalSize is 0, optionalData is null or their lengths differ, only a zero length
		// is written.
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
