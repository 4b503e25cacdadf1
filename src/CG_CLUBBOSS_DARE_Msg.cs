/// <summary>
/// Carries clubId and bossId ahead of the optional byte block. Read and Write keep an identical
/// field order, so each can parse the other's bytes.
/// </summary>
public class CG_CLUBBOSS_DARE_Msg
{
	public int clubId;
	public int bossId;
	public short optionalSize;
	public byte[] optionalData;

	
	public void Read(MsgReader reader)
	{
		clubId = reader.readInt();
		bossId = reader.readInt();
		optionalSize = reader.readShort();
		if (optionalSize > 0) {
			optionalData = reader.readBytes (optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(clubId);
		writer.writeInt(bossId);
		if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort((short)0);
		} else {
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}
