/// <summary>
/// Carries a long heroKey and an int index, read and written in that order, then a short-length
/// trailer that holds bytes only when the length is above zero.
/// </summary>
public class ArenaEmbattleInfo
{

    public long heroKey;
    public int index;
    public short optionalSize;
    public byte[] optionalData;

    public void Read(MsgReader reader)
    {
        heroKey = reader.readLong();
        index = reader.readInt();
        
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeLong(heroKey);
        writer.writeInt(index);
        
        // Any mismatch between optionalSize and the array's length collapses the trailer to a
        // single 0.
        if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize)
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
