/**
	膜拜返回
*/
public class GC_Worship_Msg
{
	public int feedback;	//反馈信息(0成功)
	
	public int useWorship;	//使用雕像(1 可以使用)
	
	public int canBallot;	//是否达到投票限制（1 可投票）（0不可投票）
	
	public int goldCount;	//该职业仅剩膜拜次数
	
	
	public short optionalSize;
	public byte[] optionalData;
	
	public GC_Worship_Msg()
	{}
	
	/// <summary>
	/// Four ints in fixed order, then the trailer; Write mirrors this, and changing either order
	/// shifts every later value.
	/// </summary>
	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		useWorship = reader.readInt();
		canBallot = reader.readInt();
		goldCount = reader.readInt();
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}
	
	public void Write(MsgWriter writer)
	{
		writer.writeInt(feedback);
		writer.writeInt(useWorship);
		writer.writeInt(canBallot);
		writer.writeInt(goldCount);
		// Example: optionalSize 2 with a 2-byte array writes 2 and then both bytes; with a null
		// array it writes only 0.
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
