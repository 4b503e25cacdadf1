/// <summary>
/// A kill entry of four ints, monsterId, num, skillId and skillNum, plus the optional byte trailer,
/// in the same order for Read and Write.
/// </summary>
public class KillInfo
{
	public int monsterId;	//怪物类型
	
	public int num;	//击杀个数
	
	public int skillId;	//技能id
	
	public int skillNum;	//技能栏位数量
	
	
	public short optionalSize;
	public byte[] optionalData;
	
	public KillInfo()
	{}
	
	/// <summary>
	/// Four ints in declaration order, then the trailer; no lists or strings appear in this record.
	/// </summary>
	public void Read(MsgReader reader)
	{
		monsterId = reader.readInt();
		num = reader.readInt();
		skillId = reader.readInt();
		skillNum = reader.readInt();
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}
	
	public void Write(MsgWriter writer)
	{
		writer.writeInt(monsterId);
		writer.writeInt(num);
		writer.writeInt(skillId);
		writer.writeInt(skillNum);
		// Example: optionalSize 0 writes 0 whatever optionalData holds.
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
