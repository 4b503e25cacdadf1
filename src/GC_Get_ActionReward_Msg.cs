/// <summary>
/// Holds an int feedback code and an optional byte block, moved as feedback, short length, bytes.
/// </summary>
public class GC_Get_ActionReward_Msg{
	public int feedback;
	public short optionalSize;
	public byte[] optionalData;
	public GC_Get_ActionReward_Msg(){
	}
	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		// A length of zero or less skips the byte read, leaving optionalData null on a fresh
		// instance.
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
