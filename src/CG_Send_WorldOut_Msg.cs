/// <summary>
/// Serializes an int msgtype and a string content, the latter through the UTF calls, then an
/// optional byte block behind a short length. Write sends the bytes only when their count equals a
/// nonzero optionalSize; otherwise it writes the short 0 alone.
/// </summary>
public class CG_Send_WorldOut_Msg
{
    public int msgtype;
    public string content;
    public short optionalSize;
    public byte[] optionalData;
    

    public CG_Send_WorldOut_Msg()
    {
    }

    public void Read(MsgReader reader)
    {
        msgtype = reader.readInt();
        content = reader.readUTF();
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeInt(msgtype);
        writer.writeUTF(content);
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
