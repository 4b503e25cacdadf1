/// <summary>
/// Moves an int clubId and then an optional short-prefixed byte block between object and stream.
/// Read skips the bytes when the prefix is zero or negative. Write writes prefix 0 alone whenever
/// the array is null or its length differs from a nonzero optionalSize.
/// </summary>
public class CG_Replace_Lead_Msg
{
    public int clubId;
    public short optionalSize;
    public byte[] optionalData;
    

    public CG_Replace_Lead_Msg()
    {
    }

    public void Read(MsgReader reader)
    {
        clubId = reader.readInt();
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeInt(clubId);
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
