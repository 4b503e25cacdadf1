/// <summary>
/// Serializes an int feedback code and an optional block of a short length followed by that many
/// bytes.
/// </summary>
public class GC_Get_ActivityReward_Msg{
	public int feedback;
	public short optionalSize;
	public byte[] optionalData;
	public GC_Get_ActivityReward_Msg(){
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
		// With size 2 but a 5-byte array, only length 0 is written and the array is dropped.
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
