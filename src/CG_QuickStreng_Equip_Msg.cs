/// <summary>
/// Reads and writes a long equipKey, then an optional byte block behind a short length, with both
/// methods using that order. Write sends the bytes only when optionalData.Length equals a nonzero
/// optionalSize; with optionalSize 4 and a 3-byte array it writes the short 0 alone.
/// </summary>
public class CG_QuickStreng_Equip_Msg
{
    public long equipKey;
    public short optionalSize;
    public byte[] optionalData;
    

    public CG_QuickStreng_Equip_Msg()
    {
    }

    public void Read(MsgReader reader)
    {
        equipKey = reader.readLong();
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeLong(equipKey);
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
