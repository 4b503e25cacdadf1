/// <summary>
/// Carries only an optional byte block: a short length, then the bytes. For example, optionalSize 4
/// with a null optionalData makes Write send the short 0 alone, and Read of a 0 length reads
/// nothing further.
/// </summary>
public class CG_Show_Lottery_Msg
{
    public short optionalSize;
    public byte[] optionalData;
    

    public CG_Show_Lottery_Msg()
    {
    }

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
        if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize)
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
