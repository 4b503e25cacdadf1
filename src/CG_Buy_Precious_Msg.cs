/// <summary>
/// Carries only an optional length-prefixed byte block, so an empty instance writes just a zero
/// length.
/// </summary>
public class CG_Buy_Precious_Msg
{
	public short optionalSize;
	public byte[] optionalData;

	
	public void Read(MsgReader reader)
	{
		optionalSize = reader.readShort();
		if (optionalSize > 0) {
			optionalData = reader.readBytes (optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		// Null data or a size mismatch also falls back to the zero length.
		if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort((short)0);
		} else {
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}
