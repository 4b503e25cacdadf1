/// <summary>
/// Sends a chargeId and the optional length-prefixed bytes, with Write and Read walking the fields
/// in the same order.
/// </summary>
public class CG_Charge_Direct_Msg
{
	public int chargeId;
	public short optionalSize;
	public byte[] optionalData;

	
	public void Read(MsgReader reader)
	{
		chargeId = reader.readInt();
		optionalSize = reader.readShort();
		if (optionalSize > 0) {
			optionalData = reader.readBytes (optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(chargeId);
		// optionalSize is sent only when it equals optionalData.Length, which keeps the prefix and
		// the bytes in step.
		if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort((short)0);
		} else {
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}
