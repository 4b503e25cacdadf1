/// <summary>
/// Serializes nothing but an optional payload behind a short length prefix. Read reads the payload
/// only when the prefix is positive. Write sends prefix 0 instead unless optionalData's length
/// equals a nonzero optionalSize.
/// </summary>
public class CG_Show_MysteryShop_Msg
{
    public short optionalSize;
    public byte[] optionalData;
    

    public CG_Show_MysteryShop_Msg()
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
