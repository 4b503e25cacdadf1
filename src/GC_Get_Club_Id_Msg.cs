/// <summary>
/// Holds an int feedback code, an int clubId and an optional byte block, read and written in that
/// order.
/// </summary>
public class GC_Get_Club_Id_Msg{
	public int feedback;
	public int clubId;
	public short optionalSize;
	public byte[] optionalData;
	public GC_Get_Club_Id_Msg(){
	}
	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		// clubId follows feedback directly; both are ints, so their order is the only thing
		// telling them apart.
		clubId = reader.readInt();
		optionalSize = reader.readShort();
		if(optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}
	public void Write(MsgWriter writer)
	{
		writer.writeInt(this.feedback);
		writer.writeInt(this.clubId);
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
