/// <summary>
/// Sends a clubId and then the optional length-prefixed byte block. Read sets optionalData only
/// when the length it reads is above zero.
/// </summary>
public class CG_CLUBBOSS_DATA_Msg
{
	public int clubId;
	public short optionalSize;
	public byte[] optionalData;

	
	public void Read(MsgReader reader)
	{
		clubId = reader.readInt();
		optionalSize = reader.readShort();
		if (optionalSize > 0) {
			optionalData = reader.readBytes (optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(clubId);
		if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort((short)0);
		} else {
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}
