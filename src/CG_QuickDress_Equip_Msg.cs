/// <summary>
/// Encodes a long heroKey followed by a short-length-prefixed optional payload. Read fetches the
/// payload bytes only for a positive length and otherwise leaves optionalData unchanged. Write
/// emits length 0 if the size is zero, the data is null, or their lengths differ.
/// </summary>
public class CG_QuickDress_Equip_Msg
{
    public long heroKey;
    public short optionalSize;
    public byte[] optionalData;
    

    public CG_QuickDress_Equip_Msg()
    {
    }

    public void Read(MsgReader reader)
    {
        heroKey = reader.readLong();
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeLong(heroKey);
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
