/// <summary>
/// Serializes a long roleKey and then an optional byte block framed by a short length, in the same
/// order both ways. Read takes the bytes only for a positive length. Write sends them only when
/// optionalData exactly fills a nonzero optionalSize.
/// </summary>
public class CG_Show_RoleHero_Msg
{
    public long roleKey;
    public short optionalSize;
    public byte[] optionalData;
    

    public CG_Show_RoleHero_Msg()
    {
    }

    public void Read(MsgReader reader)
    {
        roleKey = reader.readLong();
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeLong(roleKey);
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
