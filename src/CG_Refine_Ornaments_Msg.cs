/// <summary>
/// Encodes a long ornamentsKey and then an optional payload: a short byte count followed by that
/// many bytes. Read consumes the bytes only for a positive count. Write substitutes count 0 with no
/// bytes when optionalData is null or its length is not optionalSize.
/// </summary>
public class CG_Refine_Ornaments_Msg
{
    public long ornamentsKey;
    public short optionalSize;
    public byte[] optionalData;
    

    public CG_Refine_Ornaments_Msg()
    {
    }

    public void Read(MsgReader reader)
    {
        ornamentsKey = reader.readLong();
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeLong(ornamentsKey);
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
