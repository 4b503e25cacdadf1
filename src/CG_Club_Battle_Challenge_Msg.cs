/// <summary>
/// Serializes three ints, clubId, castleId and clubWaveType, then the optional byte block, in a
/// fixed order that Read mirrors.
/// </summary>
public class CG_Club_Battle_Challenge_Msg
{
	public int clubId;
	public int castleId;
	public int clubWaveType;
	public short optionalSize;
	public byte[] optionalData;

	
	public void Read(MsgReader reader)
	{
		clubId = reader.readInt();
		castleId = reader.readInt();
		clubWaveType = reader.readInt();
		optionalSize = reader.readShort();
		if (optionalSize > 0) {
			optionalData = reader.readBytes (optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(clubId);
		writer.writeInt(castleId);
		writer.writeInt(clubWaveType);
		// Example: optionalSize 2 with a null optionalData still writes 0, so the reader gets no
		// trailing bytes.
		if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort((short)0);
		} else {
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}
