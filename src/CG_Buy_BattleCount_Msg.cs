/// <summary>
/// Consists only of the trailer: a short length and, if positive, that many bytes.
/// </summary>
public class CG_Buy_BattleCount_Msg
{

    public short optionalSize;
    public byte[] optionalData;

    public void Read(MsgReader reader)
    {
        // The length is always read; bytes follow only when it is above zero.
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        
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
