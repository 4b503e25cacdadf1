/// <summary>
/// A two-field record, key as a long and heroId as an int, plus the optional byte trailer,
/// serialized in the same order both ways.
/// </summary>
public class HeroDecompose
{
	public long key;	//角色key
	
	public int heroId;	//英雄ID
	
	
	public short optionalSize;
	public byte[] optionalData;
	
	public HeroDecompose()
	{}
	
	public void Read(MsgReader reader)
	{
		key = reader.readLong();
		heroId = reader.readInt();
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}
	
	public void Write(MsgWriter writer)
	{
		writer.writeLong(key);
		writer.writeInt(heroId);
		// Null data or a length mismatch sends a zero length instead of the stored bytes.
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
