/// <summary>
/// Serializes clubId, a long rolekey and castleId, then the optional byte block, and Read mirrors
/// that order.
/// </summary>
public class CG_Club_Help_Hero_Up_Msg
{
	public int clubId;
	public long rolekey;
	public int castleId;
	public short optionalSize;
	public byte[] optionalData;

	
	public void Read(MsgReader reader)
	{
		clubId = reader.readInt();
		rolekey = reader.readLong();
		castleId = reader.readInt();
		// A negative length read here skips the byte read and leaves optionalData unchanged.
		optionalSize = reader.readShort();
		if (optionalSize > 0) {
			optionalData = reader.readBytes (optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(clubId);
		writer.writeLong(rolekey);
		writer.writeInt(castleId);
		if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort((short)0);
		} else {
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}
