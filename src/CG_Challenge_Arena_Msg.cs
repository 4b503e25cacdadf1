/// <summary>
/// Carries a single long roleKey and the optional trailing block, written in the same order that
/// Read consumes them.
/// </summary>
public class CG_Challenge_Arena_Msg
{
	public long roleKey;
	public short optionalSize;
	public byte[] optionalData;

	
	public void Read(MsgReader reader)
	{
		roleKey = reader.readLong();
		optionalSize = reader.readShort();
		// optionalData keeps its earlier value when the length read is zero or negative.
		if (optionalSize > 0) {
			optionalData = reader.readBytes (optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeLong(roleKey);
		if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort((short)0);
		} else {
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}
