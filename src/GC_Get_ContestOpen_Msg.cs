/// <summary>
/// Carries an int feedback code, a short isopen and an optional byte block, moved in that order.
/// </summary>
public class GC_Get_ContestOpen_Msg{
	public int feedback;
	public short isopen;
	public short optionalSize;
	public byte[] optionalData;
	public GC_Get_ContestOpen_Msg(){
	}
	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		// isopen is a short on the wire; changing its width here alone would misread the optional
		// length after it.
		isopen = reader.readShort();
		optionalSize = reader.readShort();
		if(optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}
	public void Write(MsgWriter writer)
	{
		writer.writeInt(this.feedback);
		writer.writeShort(this.isopen);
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
