/// <summary>
/// Holds only an optional byte block framed by a short length. Write emits the bytes only for a
/// non-null array whose length matches a nonzero optionalSize, and otherwise the short 0. Read
/// skips the bytes for a non-positive length.
/// </summary>
public class CG_Show_Physical_Msg
{
    public short optionalSize;
    public byte[] optionalData;
    

    public CG_Show_Physical_Msg()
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
