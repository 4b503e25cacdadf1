/// <summary>
/// The caller's own rank and score as two ints, followed by the optional byte trailer.
/// </summary>
public class LimitRecruitMyRankInfoBean
{
	public int rank;	//0没排名.名
	
	public int score;	//积分
	
	
	public short optionalSize;
	public byte[] optionalData;
	
	public LimitRecruitMyRankInfoBean()
	{}
	
	/// <summary>
	/// rank comes before score; Write keeps the same order.
	/// </summary>
	public void Read(MsgReader reader)
	{
		rank = reader.readInt();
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
		writer.writeInt(score);
		// Without a matching non-null array, only a 0 length is written.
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
