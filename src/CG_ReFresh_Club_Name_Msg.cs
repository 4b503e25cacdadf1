/// <summary>
/// Carries only an optional byte block: a short length followed by that many bytes. Read skips the
/// bytes for a non-positive length. Write sends the bytes only when optionalData is non-null and
/// exactly optionalSize long, and otherwise the short 0.
/// </summary>
public class CG_ReFresh_Club_Name_Msg
{
    public short optionalSize;
    public byte[] optionalData;
    

    public CG_ReFresh_Club_Name_Msg()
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
