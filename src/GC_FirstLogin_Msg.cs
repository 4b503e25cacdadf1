/// <summary>
/// Holds an int feedback code, a short loginState and an optional byte block, moved in that order
/// by Read and Write.
/// </summary>
public class GC_FirstLogin_Msg{
	public int feedback;
	public short loginState;
	public short optionalSize;
	public byte[] optionalData;
	public GC_FirstLogin_Msg(){
	}
	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		// loginState is a short on the wire; reading it with another width would misread the
		// optional length after it.
		loginState = reader.readShort();
		optionalSize = reader.readShort();
		if(optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}
	public void Write(MsgWriter writer)
	{
		writer.writeInt(this.feedback);
		writer.writeShort(this.loginState);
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
