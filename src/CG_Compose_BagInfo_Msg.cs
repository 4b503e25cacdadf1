/// <summary>
/// Serializes the long itemFragmentKey, then the optional byte block, in the order Read consumes
/// them. A mismatched size and data are written as a zero length.
/// </summary>
public class CG_Compose_BagInfo_Msg
{
	public long itemFragmentKey;
	public short optionalSize;
	public byte[] optionalData;

	
	public void Read(MsgReader reader)
	{
		itemFragmentKey = reader.readLong();
		optionalSize = reader.readShort();
		if (optionalSize > 0) {
			optionalData = reader.readBytes (optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeLong(itemFragmentKey);
		if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort((short)0);
		} else {
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}
