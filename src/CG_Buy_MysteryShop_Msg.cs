/// <summary>
/// Reads and writes a shopId, then an optional length-prefixed byte block, always in one fixed
/// order.
/// </summary>
public class CG_Buy_MysteryShop_Msg
{
	public int shopId;
	public short optionalSize;
	public byte[] optionalData;

	
	public void Read(MsgReader reader)
	{
		shopId = reader.readInt();
		optionalSize = reader.readShort();
		// A zero or negative length reads no bytes and leaves optionalData as it was.
		if (optionalSize > 0) {
			optionalData = reader.readBytes (optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(shopId);
		if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort((short)0);
		} else {
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}
