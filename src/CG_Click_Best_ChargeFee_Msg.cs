/// <summary>
/// Writes a long giftKey and the bestContext string before the optional byte block, and Read takes
/// them back in that order.
/// </summary>
public class CG_Click_Best_ChargeFee_Msg
{
	public long giftKey;
	public string bestContext;
	public short optionalSize;
	public byte[] optionalData;

	
	public void Read(MsgReader reader)
	{
		giftKey = reader.readLong();
		bestContext = reader.readUTF();
		optionalSize = reader.readShort();
		if (optionalSize > 0) {
			optionalData = reader.readBytes (optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeLong(giftKey);
		// The string goes through writeUTF, which pairs with the readUTF call in Read.
		writer.writeUTF(bestContext);
		if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort((short)0);
		} else {
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}
