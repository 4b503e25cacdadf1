/// <summary>
/// Serializes clubId and the long uid before the optional byte block. Changing the order on either
/// side would shift every later field for the reader.
/// </summary>
public class CG_Cancle_ViceLead_Msg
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
