/// <summary>
/// A fragment record with key as a long and heroFragmentId, count and statusType as ints, then the
/// optional byte trailer.
/// </summary>
public class HeroFragmentMsgBean
{
	public long key;	//碎片id
	
	public int heroFragmentId;	//碎片Id
	
	public int count;	//数量
	
	public int statusType;	//状态
	
	
	public short optionalSize;
	public byte[] optionalData;
	
	public HeroFragmentMsgBean()
	{}
	
	/// <summary>
	/// The long key comes first, then the three ints in declaration order; Write matches this
	/// sequence.
	/// </summary>
	public void Read(MsgReader reader)
	{
		key = reader.readLong();
		heroFragmentId = reader.readInt();
		count = reader.readInt();
		statusType = reader.readInt();
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}
	
	public void Write(MsgWriter writer)
	{
		writer.writeLong(key);
		writer.writeInt(heroFragmentId);
		writer.writeInt(count);
		writer.writeInt(statusType);
		// Only a nonzero optionalSize that equals the array length sends the bytes.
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
