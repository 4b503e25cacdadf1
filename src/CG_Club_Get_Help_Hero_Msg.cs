/// <summary>
/// Serializes clubId and the long rolekey before the optional byte block. Write emits a zero length
/// whenever optionalSize is zero, optionalData is null, or their lengths differ.
/// </summary>
public class CG_Club_Get_Help_Hero_Msg
{
	public int clubId;
	public long rolekey;
	public short optionalSize;
	public byte[] optionalData;

	
	public void Read(MsgReader reader)
	{
		clubId = reader.readInt();
		rolekey = reader.readLong();
		optionalSize = reader.readShort();
		if (optionalSize > 0) {
			optionalData = reader.readBytes (optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(clubId);
		writer.writeLong(rolekey);
		if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort((short)0);
		} else {
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}
