/// <summary>
/// Pairs a hero key (long) with a fateId (int), followed by the optional byte trailer, in the same
/// order for Read and Write.
/// </summary>
public class HeroFateMsgBean
{
	public long key;	//英雄key
	
	public int fateId;	//缘分ID
	
	
	public short optionalSize;
	public byte[] optionalData;
	
	public HeroFateMsgBean()
	{}
	
	public void Read(MsgReader reader)
	{
		key = reader.readLong();
		fateId = reader.readInt();
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}
	
	/// <summary>
	/// The long comes before the int, and the reader expects that order.
	/// </summary>
	public void Write(MsgWriter writer)
	{
		writer.writeLong(key);
		writer.writeInt(fateId);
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
