/// <summary>
/// Consists of an optional byte block framed by a short length and nothing else. Write emits the
/// block only when optionalData is non-null and exactly optionalSize long, and otherwise the short
/// 0.
/// </summary>
public class CG_Show_Arena_Msg
{
    public short optionalSize;
    public byte[] optionalData;
    

    public CG_Show_Arena_Msg()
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
