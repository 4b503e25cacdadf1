/// <summary>
/// Consists only of an optional payload: a short length and then that many bytes. Read fills
/// optionalData only for a positive length. Write writes the short 0 unless the array exactly
/// matches a nonzero optionalSize.
/// </summary>
public class CG_Show_Ranks_Msg
{
    public short optionalSize;
    public byte[] optionalData;
    

    public CG_Show_Ranks_Msg()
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
