/// <summary>
/// Holds nothing but the optional byte block. Write emits a zero length whenever optionalData is
/// null or its length differs from optionalSize.
/// </summary>
public class CG_CLUB_HURT_RANK_DATA_Msg
{
	public short optionalSize;
	public byte[] optionalData;

	
	public void Read(MsgReader reader)
	{
		optionalSize = reader.readShort();
		if (optionalSize > 0) {
			optionalData = reader.readBytes (optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort((short)0);
		} else {
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}
