/// <summary>
/// Carries no fields besides the optional byte block. Read leaves optionalData untouched when the
/// length it reads is not positive.
/// </summary>
public class CG_Charge_Info_Msg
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
