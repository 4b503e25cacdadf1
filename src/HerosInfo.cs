/// <summary>
/// A hero combat record: heroKey as a long and five int values, then the optional byte trailer.
/// Read and Write handle the fields in declaration order.
/// </summary>
public class HerosInfo
{
	public long heroKey;	//英雄布阵ID
	
	public int attack;	//攻速
	
	public int speed;	//移速
	
	public int rang;	//攻击范围
	
	public int SkillId;	//技能ID
	
	public int Skill;	//技能品质
	
	
	public short optionalSize;
	public byte[] optionalData;
	
	public HerosInfo()
	{}
	
	/// <summary>
	/// SkillId and Skill are separate ints read one after the other; swapping them in either method
	/// would exchange their values.
	/// </summary>
	public void Read(MsgReader reader)
	{
		heroKey = reader.readLong();
		attack = reader.readInt();
		speed = reader.readInt();
		rang = reader.readInt();
		SkillId = reader.readInt();
		Skill = reader.readInt();
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}
	
	public void Write(MsgWriter writer)
	{
		writer.writeLong(heroKey);
		writer.writeInt(attack);
		writer.writeInt(speed);
		writer.writeInt(rang);
		writer.writeInt(SkillId);
		writer.writeInt(Skill);
		// A negative optionalSize can never match an array length, so it is written as 0.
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
