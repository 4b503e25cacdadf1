/// <summary>
/// Moves feedback, getTimes, a nested RewardData and the optional block, in that order.
/// </summary>
public class GC_GetClubGift_Msg{
	public int feedback;
	public RewardData reward;
	public int getTimes;
	public short optionalSize;
	public byte[] optionalData;
	public GC_GetClubGift_Msg(){
		// Created here so Read can fill it in place and Write never meets a missing reward.
		reward = new RewardData();
	}
	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		// getTimes comes before reward on the wire although the fields are declared the other way
		// round; both methods must keep this order.
		getTimes = reader.readInt();
		reward.Read(reader);
		optionalSize = reader.readShort();
		if(optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}
	public void Write(MsgWriter writer)
	{
		writer.writeInt(this.feedback);
		writer.writeInt(this.getTimes);
		reward.Write(writer);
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
