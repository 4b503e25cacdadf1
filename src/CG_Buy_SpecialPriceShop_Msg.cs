/// <summary>
/// Writes shopId and shopType, then the optional byte block, and Read consumes the same fields in
/// the same order.
/// </summary>
public class CG_Buy_SpecialPriceShop_Msg
{
	public int shopId;
	public int shopType;
	public short optionalSize;
	public byte[] optionalData;

    
	public void Read(MsgReader reader)
	{
		shopId = reader.readInt();
		shopType = reader.readInt();
		optionalSize = reader.readShort();
		if (optionalSize > 0) {
			optionalData = reader.readBytes (optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(shopId);
		writer.writeInt(shopType);
		// Example: optionalSize 4 with a 4-byte array writes 4 and then the bytes, but with a
		// 3-byte array it writes 0.
		if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort((short)0);
		} else {
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}
