/// <summary>
/// Frames the message as nothing but an optional byte block: a short length, then the bytes. Write
/// emits the bytes only when optionalData exists and its length equals a nonzero optionalSize;
/// otherwise it emits the short 0.
/// </summary>
public class CG_Refresh_MysteryShop_Msg
{
    public short optionalSize;
    public byte[] optionalData;
    

    public CG_Refresh_MysteryShop_Msg()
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
