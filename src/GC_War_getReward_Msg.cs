/**
	获取奖励信息
*/
public class GC_War_getReward_Msg
{
	public int feedback;	//反馈信息 0成功获取，-1没有该关卡信息
	
	public int LevelId;	//章节id
	
	public int rewardId;	//奖励id
	
	
	public short optionalSize;
	public byte[] optionalData;
	
	public GC_War_getReward_Msg()
	{}
	
	/// <summary>
	/// Reads three ints and then the trailer; Write below must emit feedback, LevelId and rewardId
	/// in this same order.
	/// </summary>
	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		LevelId = reader.readInt();
		rewardId = reader.readInt();
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}
	
	public void Write(MsgWriter writer)
	{
		writer.writeInt(feedback);
		writer.writeInt(LevelId);
		writer.writeInt(rewardId);
		// If optionalData is null or its length differs from optionalSize, only a zero length is
		// written.
		if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize)
		{
			writer.writeShort(0);
		}
		else
		{
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}
