/// <summary>
/// Holds only the optional byte block. Read stores bytes only for a positive length, and Write
/// falls back to zero on any mismatch.
/// </summary>
public class CG_Compose_All_Flag_Msg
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
