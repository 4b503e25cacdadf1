/// <summary>
/// Carries feedback, status, round and stage as ints, a long countdown, then the optional byte
/// block.
/// </summary>
public class GC_Get_ContestStatus_Msg{
	public int feedback;
	public int status;
	public int round;
	public int stage;
	public long countdown;
	public short optionalSize;
	public byte[] optionalData;
	public GC_Get_ContestStatus_Msg(){
	}
	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		status = reader.readInt();
		round = reader.readInt();
		stage = reader.readInt();
		// countdown is the only long here and sits after the four ints; Read and Write must both
		// keep it in this position and width.
		countdown = reader.readLong();
		optionalSize = reader.readShort();
		if(optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}
	public void Write(MsgWriter writer)
	{
		writer.writeInt(this.feedback);
		writer.writeInt(this.status);
		writer.writeInt(this.round);
		writer.writeInt(this.stage);
		writer.writeLong(this.countdown);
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
