/// <summary>
/// One leaderboard row: rank as an int, roleName through readUTF/writeUTF and score as an int, then
/// the optional byte trailer.
/// </summary>
public class LimitRecruitRankBean
{
	public int rank;	//名次
	
	public string roleName;	//玩家名称
	
	public int score;	//积分
	
	
	public short optionalSize;
	public byte[] optionalData;
	
	public LimitRecruitRankBean()
	{}
	
	public void Read(MsgReader reader)
	{
		rank = reader.readInt();
		// The string sits between the two ints, so Write must emit it at the same point.
		roleName = reader.readUTF();
		score = reader.readInt();
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}
	
	public void Write(MsgWriter writer)
	{
		writer.writeInt(rank);
		writer.writeUTF(roleName);
		writer.writeInt(score);
		// A mismatched or null optionalData is replaced by a zero length.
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
