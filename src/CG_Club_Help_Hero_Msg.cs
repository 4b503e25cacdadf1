/// <summary>
/// Writes three ints, clubId, heroId and castleId, then the optional byte block.
/// </summary>
public class CG_Club_Help_Hero_Msg
{
	public int clubId;
	public int heroId;
	public int castleId;
	public short optionalSize;
	public byte[] optionalData;

	
	public void Read(MsgReader reader)
	{
		clubId = reader.readInt();
		heroId = reader.readInt();
		castleId = reader.readInt();
		optionalSize = reader.readShort();
		if (optionalSize > 0) {
			optionalData = reader.readBytes (optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(clubId);
		writer.writeInt(heroId);
		writer.writeInt(castleId);
		// Example: optionalSize 3 with a 3-byte array sends 3 and the bytes, but a null array
		// sends 0.
		if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort((short)0);
		} else {
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}
