/// <summary>
/// Carries the int flagcodeid plus the optional length-prefixed bytes. Write sends the bytes only
/// when optionalData.Length equals a nonzero optionalSize.
/// </summary>
public class CG_Compose_Flag_Msg
{
	public int flagcodeid;
	public short optionalSize;
	public byte[] optionalData;

	
	public void Read(MsgReader reader)
	{
		flagcodeid = reader.readInt();
		optionalSize = reader.readShort();
		if (optionalSize > 0) {
			optionalData = reader.readBytes (optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(flagcodeid);
		if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort((short)0);
		} else {
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}
