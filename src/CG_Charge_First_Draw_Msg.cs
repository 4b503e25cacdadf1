/// <summary>
/// Carries only the optional byte block, so a default instance reads and writes as a bare zero
/// length.
/// </summary>
public class CG_Charge_First_Draw_Msg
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
