/// <summary>
/// Carries two longs, roleKey then herokey, followed by an optional byte block as a short length
/// plus bytes, in the same order for Read and Write. Write emits the bytes only when optionalData
/// is non-null and exactly optionalSize long; otherwise it emits the short 0.
/// </summary>
public class CG_Select_RoleHero_Msg
{
    public long roleKey;
    public long herokey;
    public short optionalSize;
    public byte[] optionalData;
    

    public CG_Select_RoleHero_Msg()
    {
    }

    public void Read(MsgReader reader)
    {
        roleKey = reader.readLong();
        herokey = reader.readLong();
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeLong(roleKey);
        writer.writeLong(herokey);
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
