/// <summary>
/// Serializes clubId and castleId, then the optional byte block, in the order Read expects. Write
/// sends a zero length unless optionalData is present and sized as optionalSize.
/// </summary>
public class CG_Club_Battle_Show_Inspire_Msg
{
	public int clubId;
	public int castleId;
	public short optionalSize;
	public byte[] optionalData;

	
	public void Read(MsgReader reader)
	{
		clubId = reader.readInt();
		castleId = reader.readInt();
		optionalSize = reader.readShort();
		if (optionalSize > 0) {
			optionalData = reader.readBytes (optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(clubId);
		writer.writeInt(castleId);
		if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort((short)0);
		} else {
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}
