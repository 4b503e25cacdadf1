/// <summary>
/// A hero summary of three ints and a long battlevalue, followed by the optional byte trailer, in
/// the same order for Read and Write.
/// </summary>
public class HeroInfo
{
	public int herocode;	//英雄模板ID
	
	public int lv;	//英雄等级
	
	public int star;	//英雄星级
	
	public long battlevalue;	//战力
	
	
	public short optionalSize;
	public byte[] optionalData;
	
	public HeroInfo()
	{}
	
	public void Read(MsgReader reader)
	{
		herocode = reader.readInt();
		lv = reader.readInt();
		star = reader.readInt();
		// Read as a long; the other three values are ints.
		battlevalue = reader.readLong();
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}
	
	public void Write(MsgWriter writer)
	{
		writer.writeInt(herocode);
		writer.writeInt(lv);
		writer.writeInt(star);
		writer.writeLong(battlevalue);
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
