/// <summary>
/// Holds only the trailing optional byte block. Read takes a short length and, if it is positive,
/// that many bytes. Write emits the block only when optionalSize is nonzero and equals the array's
/// length, and otherwise writes a single 0.
/// </summary>
public class CG_WarHighest_Rank_Msg
{
    public short optionalSize;
    public byte[] optionalData;

    public CG_WarHighest_Rank_Msg()
    {
    }

    public void Read(MsgReader reader)
    {
        this.optionalSize = reader.readShort();
        if (this.optionalSize > 0)
        {
            this.optionalData = reader.readBytes((int)this.optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        if (this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize)
        {
            writer.writeShort(0);
        }
        else
        {
            writer.writeShort(this.optionalSize);
            writer.writeBytes(this.optionalData);
        }
    }
}
