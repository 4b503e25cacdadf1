/// <summary>
/// One gift entry in GC_War_Info_Msg's gift list, read and written as giftId and state ints
/// followed by the optional byte trailer, in the same order both ways.
/// </summary>
public class GiftInfo
{
	public int giftId;	//大礼ID
	
	public int state;	//领取状态 1未完成 2已完成 3已领取
	
	
	public short optionalSize;
	public byte[] optionalData;
	
	public GiftInfo()
	{}
	
	public void Read(MsgReader reader)
	{
		giftId = reader.readInt();
		state = reader.readInt();
		// A length of 0 or below reads no bytes and leaves optionalData unchanged.
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}
	
	public void Write(MsgWriter writer)
	{
		writer.writeInt(giftId);
		writer.writeInt(state);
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
