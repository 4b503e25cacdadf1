/// <summary>
/// Holds nothing but an optional payload framed as a short length and its bytes. Write reduces it
/// to the short 0 when optionalSize is 0, optionalData is null, or the array length differs from
/// optionalSize.
/// </summary>
public class CG_ReFreshname_Msg
{
    public short optionalSize;
    public byte[] optionalData;
    

    public CG_ReFreshname_Msg()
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
