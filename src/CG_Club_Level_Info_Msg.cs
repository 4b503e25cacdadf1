/// <summary>
/// Carries clubId and selectLevel, then the optional byte block, with both methods using the same
/// order. A size-data mismatch is written as a zero length.
/// </summary>
public class CG_Club_Level_Info_Msg
{
	public int clubId;
	public int selectLevel;
	public short optionalSize;
	public byte[] optionalData;

	
	public void Read(MsgReader reader)
	{
		clubId = reader.readInt();
		selectLevel = reader.readInt();
		optionalSize = reader.readShort();
		if (optionalSize > 0) {
			optionalData = reader.readBytes (optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(clubId);
		writer.writeInt(selectLevel);
		if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort((short)0);
		} else {
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}
