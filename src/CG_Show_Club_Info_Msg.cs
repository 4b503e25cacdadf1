/// <summary>
/// Serializes an int id and then an optional byte block: a short length plus bytes. Read stores the
/// bytes only when the length is positive. Write sends them only when optionalData exactly fills a
/// nonzero optionalSize, and otherwise the short 0.
/// </summary>
public class CG_Show_Club_Info_Msg
{
    public int id;
    public short optionalSize;
    public byte[] optionalData;
    

    public CG_Show_Club_Info_Msg()
    {
    }

    public void Read(MsgReader reader)
    {
        id = reader.readInt();
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeInt(id);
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
