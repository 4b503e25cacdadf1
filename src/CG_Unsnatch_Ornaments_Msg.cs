//CG_Unsnatch_Ornaments CG_Unsnatch_Ornaments_Msg
public class CG_Unsnatch_Ornaments_Msg
{
    public long heroKey;
    public long ornamentsKey;
    public short optionalSize;
    public byte[] optionalData;

    public CG_Unsnatch_Ornaments_Msg()
    {
    }

    /// <summary>
    /// Reads heroKey, ornamentsKey and the trailer in that order, matching Write; only position
    /// tells the two longs apart.
    /// </summary>
    public void Read(MsgReader reader)
    {
        this.heroKey = reader.readLong();
        this.ornamentsKey = reader.readLong();
        this.optionalSize = reader.readShort();
        if (this.optionalSize > 0)
        {
            this.optionalData = reader.readBytes(this.optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeLong(heroKey);
        writer.writeLong(ornamentsKey);
        // Size 4 with a 4-byte array writes 4 and the bytes; any disagreement writes only 0.
        if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize )
        {
            writer.writeShort(0);
        }else
        {
            writer.writeShort(this.optionalSize);
            writer.writeBytes(this.optionalData);
        }
    }
}
