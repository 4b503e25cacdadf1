/// <summary>
/// Reads and writes an int BallotCode, an int rank and a long time in that order, then a short
/// length and trailer bytes only if that length is positive.
/// </summary>
public class BallotBean
{

    public int BallotCode;
    public int rank;
    public long time;
    public short optionalSize;
    public byte[] optionalData;

    public void Read(MsgReader reader)
    {
        BallotCode = reader.readInt();
        rank = reader.readInt();
        time = reader.readLong();
        
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeInt(BallotCode);
        writer.writeInt(rank);
        writer.writeLong(time);
        
        // A trailer is sent only when its declared size and array length agree; anything else
        // becomes length 0.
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
