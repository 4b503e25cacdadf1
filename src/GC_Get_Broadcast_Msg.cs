/// <summary>
/// Carries feedback, one nested Broadcast held in broadcastList, and the optional block, in that
/// order.
/// </summary>
public class GC_Get_Broadcast_Msg{
	public int feedback;
	public Broadcast broadcastList;
	public short optionalSize;
	public byte[] optionalData;
	public GC_Get_Broadcast_Msg(){
		// Created here because Read fills this Broadcast in place rather than assigning a new one.
		broadcastList = new Broadcast();
	}
	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		broadcastList.Read(reader);
		optionalSize = reader.readShort();
		if(optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}
	public void Write(MsgWriter writer)
	{
		writer.writeInt(this.feedback);
		broadcastList.Write(writer);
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
