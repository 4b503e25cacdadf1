/// <summary>
/// Extends RankInfo with a hero's template, level, talent level and fight power. Read and Write
/// first hand the stream to the RankInfo part, then handle these four fields and this class's own
/// optional byte trailer.
/// </summary>
public class HeroRankInfo : RankInfo
{
	public int heroId;	//英雄模板
	
	public int heroLv;	//英雄等级
	
	public int traitLv;	//英雄天赋等级
	
	public long heroFightPower;	//英雄战力
	
	
	public short optionalSize;
	public byte[] optionalData;
	
	public HeroRankInfo()
	{}
	
	public void Read(MsgReader reader)
	{
		// The RankInfo fields come first in the stream, so this call must precede the hero fields.
		base.Read(reader);
		heroId = reader.readInt();
		heroLv = reader.readInt();
		traitLv = reader.readInt();
		heroFightPower = reader.readLong();
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}
	
	public void Write(MsgWriter writer)
	{
		// Mirrors Read: the base part goes out before the hero fields and the trailer.
		base.Write(writer);
		writer.writeInt(heroId);
		writer.writeInt(heroLv);
		writer.writeInt(traitLv);
		writer.writeLong(heroFightPower);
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
