/// <summary>
/// One skill entry, key as a long with skillId and lv as ints, plus the optional byte trailer.
/// HeroAttributeBean reads and writes a list of these.
/// </summary>
public class HeroSkill
{
	public long key;	//角色key
	
	public int skillId;	//技能id
	
	public int lv;	//技能等级
	
	
	public short optionalSize;
	public byte[] optionalData;
	
	public HeroSkill()
	{}
	
	public void Read(MsgReader reader)
	{
		key = reader.readLong();
		skillId = reader.readInt();
		lv = reader.readInt();
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}
	
	/// <summary>
	/// Keeps Read's order: long key, two ints, then the trailer length and any bytes.
	/// </summary>
	public void Write(MsgWriter writer)
	{
		writer.writeLong(key);
		writer.writeInt(skillId);
		writer.writeInt(lv);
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
