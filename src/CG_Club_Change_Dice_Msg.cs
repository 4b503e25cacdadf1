/// <summary>
/// Serializes clubId, the long uid and the int isFree, then the optional byte block, in the one
/// order both methods share.
/// </summary>
public class CG_Club_Change_Dice_Msg
{
	public int clubId;
	public long uid;
	public int isFree;
	public short optionalSize;
	public byte[] optionalData;

	
	public void Read(MsgReader reader)
	{
		clubId = reader.readInt();
		uid = reader.readLong();
		isFree = reader.readInt();
		optionalSize = reader.readShort();
		if (optionalSize > 0) {
			optionalData = reader.readBytes (optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(clubId);
		writer.writeLong(uid);
		writer.writeInt(isFree);
		// A missing or mis-sized optionalData falls back to a zero length.
		if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort((short)0);
		} else {
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}
