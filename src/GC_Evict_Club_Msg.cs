/// <summary>
/// Carries an int feedback code, a long uid and an optional byte block, read and written in that
/// order.
/// </summary>
public class GC_Evict_Club_Msg{
	public int feedback;
	public long uid;
	public short optionalSize;
	public byte[] optionalData;
	public GC_Evict_Club_Msg(){
	}
	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		// uid is read as a long between feedback and the optional length; Write must keep the same
		// width and position.
		uid = reader.readLong();
		optionalSize = reader.readShort();
		if(optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}
	public void Write(MsgWriter writer)
	{
		writer.writeInt(this.feedback);
		writer.writeLong(this.uid);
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
