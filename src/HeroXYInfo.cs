/// <summary>
/// A formation entry of a long key and an int coordId, followed by the optional byte trailer, read
/// and written in the same order.
/// </summary>
public class HeroXYInfo
{
	public long key;	//布阵ID
	
	public int coordId;	//站立位置
	
	
	public short optionalSize;
	public byte[] optionalData;
	
	public HeroXYInfo()
	{}
	
	/// <summary>
	/// One long, one int, then the trailer; GC_War_Info_Msg calls this once for each counted entry.
	/// </summary>
	public void Read(MsgReader reader)
	{
		key = reader.readLong();
		coordId = reader.readInt();
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}
	
	public void Write(MsgWriter writer)
	{
		writer.writeLong(key);
		writer.writeInt(coordId);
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
