/// <summary>
/// Serializes an int feedback code followed by the optional block of a short length and bytes.
/// </summary>
public class GC_Get_ContestReward_Msg{
	public int feedback;
	public short optionalSize;
	public byte[] optionalData;
	public GC_Get_ContestReward_Msg(){
	}
	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		// Only a positive length triggers a byte read; zero or negative leaves optionalData as it
		// was.
		optionalSize = reader.readShort();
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
