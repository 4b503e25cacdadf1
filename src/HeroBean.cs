/// <summary>
/// A hero summary record with no nested lists: heroKey, fightCap and baseHp as longs and the other
/// values as ints, followed by the optional byte trailer. Read and Write use the same order and
/// widths.
/// </summary>
public class HeroBean
{
	public long heroKey;
	
	public long fightCap;	//战力
	
	public int heroId;	//创建角色时携带的英雄Id
	
	public long baseHp;	//血量
	
	public int skillId;	//技能Id
	
	public int traitLv;	//天赋等级
	
	public int skillNum;	//普攻技能栏位数
	
	public int artifactId;	//神器ID
	
	public int artifactGrade;	//神器等阶
	
	
	public short optionalSize;
	public byte[] optionalData;
	
	public HeroBean()
	{}
	
	public void Read(MsgReader reader)
	{
		heroKey = reader.readLong();
		// fightCap and baseHp, two lines below, are longs while their neighbours are ints; the
		// matching writeLong calls in Write keep the widths aligned.
		fightCap = reader.readLong();
		heroId = reader.readInt();
		baseHp = reader.readLong();
		skillId = reader.readInt();
		traitLv = reader.readInt();
		skillNum = reader.readInt();
		artifactId = reader.readInt();
		artifactGrade = reader.readInt();
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}
	
	public void Write(MsgWriter writer)
	{
		writer.writeLong(heroKey);
		writer.writeLong(fightCap);
		writer.writeInt(heroId);
		writer.writeLong(baseHp);
		writer.writeInt(skillId);
		writer.writeInt(traitLv);
		writer.writeInt(skillNum);
		writer.writeInt(artifactId);
		writer.writeInt(artifactGrade);
		// Example: optionalSize 3 with a 5-byte array fails the length check, so a 0 length is
		// written and the array is skipped.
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
