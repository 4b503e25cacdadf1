/// <summary>
/// Moves two ints, feedback and newWaveStatus, then the optional block of a short length and bytes;
/// Read and Write share this exact order.
/// </summary>
public class GC_Enter_Game_Msg{
	public int feedback;
	public int newWaveStatus;
	public short optionalSize;
	public byte[] optionalData;
	public GC_Enter_Game_Msg(){
	}
	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		// newWaveStatus sits second in both methods; moving it in only one of them shifts every
		// field that follows.
		newWaveStatus = reader.readInt();
		optionalSize = reader.readShort();
		if(optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}
	public void Write(MsgWriter writer)
	{
		writer.writeInt(this.feedback);
		writer.writeInt(this.newWaveStatus);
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
