/// <summary>
/// Writes clubId and uid, then the optional byte block. Read consumes them in the same sequence, so
/// changing either order breaks the parsing of what follows.
/// </summary>
public class CG_Club_Enter_Dice_Msg
{
	public int clubId;
	public long uid;
	public short optionalSize;
	public byte[] optionalData;

	
	public void Read(MsgReader reader)
	{
		clubId = reader.readInt();
		uid = reader.readLong();
		optionalSize = reader.readShort();
		if (optionalSize > 0) {
			optionalData = reader.readBytes (optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(clubId);
		writer.writeLong(uid);
		if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort((short)0);
		} else {
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}
