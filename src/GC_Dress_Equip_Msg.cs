/// <summary>
/// Carries an int feedback code and an optional byte block, read and written in the same order:
/// feedback, a short length, then that many bytes.
/// </summary>
public class GC_Dress_Equip_Msg{
	public int feedback;
	public short optionalSize;
	public byte[] optionalData;
	public GC_Dress_Equip_Msg(){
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
		// A size of 4 paired with a 3-byte array writes length 0 and no bytes.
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
