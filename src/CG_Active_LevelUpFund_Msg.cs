/// <summary>
/// Has no fields beyond the trailer: the whole message is a short length plus that many bytes when
/// positive.
/// </summary>
public class CG_Active_LevelUpFund_Msg
{

    public short optionalSize;
    public byte[] optionalData;

    public void Read(MsgReader reader)
    {
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        
        // With no valid trailer, the message body is just a 0 length.
        if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize)
        {
            writer.writeShort(0);
        }
        else
        {
            writer.writeShort(optionalSize);
            writer.writeBytes(optionalData);
        }
    }
}
