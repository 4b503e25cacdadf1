/// <summary>
/// Serializes a long bindPassportId, then a string bindUniqueKey through the UTF read and write
/// calls, then an optional short-prefixed byte block, in the same order both ways. Read takes the
/// bytes only for a positive prefix. Write sends prefix 0 alone unless optionalData exactly fills a
/// nonzero optionalSize.
/// </summary>
public class CG_Role_Bind_Msg
{
    public long bindPassportId;
    public string bindUniqueKey;
    public short optionalSize;
    public byte[] optionalData;
    

    public CG_Role_Bind_Msg()
    {
    }

    public void Read(MsgReader reader)
    {
        bindPassportId = reader.readLong();
        bindUniqueKey = reader.readUTF();
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeLong(bindPassportId);
        writer.writeUTF(bindUniqueKey);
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
