/// <summary>
/// Reads and writes warDailyType as an int, then an optional byte block prefixed by a short length.
/// Read loads bytes only when that length is positive. Write sends 0 unless optionalSize is nonzero
/// and equals optionalData.Length, so a size of 4 with a 3-byte array writes just 0.
/// </summary>
public class CG_WarDaily_Show_Hero_Msg
{
    public int warDailyType;
    public short optionalSize;
    public byte[] optionalData;

    public CG_WarDaily_Show_Hero_Msg()
    {
    }

    public void Read(MsgReader reader)
    {
        this.warDailyType = reader.readInt();
        this.optionalSize = reader.readShort();
        if (this.optionalSize > 0)
        {
            this.optionalData = reader.readBytes((int)this.optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeInt(this.warDailyType);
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
