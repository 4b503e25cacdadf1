/// <summary>
/// Serializes levelId and waveId as two ints in that order, then the optional byte block. Read
/// leaves optionalData untouched for a zero or negative length. Write sends length 0 unless
/// optionalSize matches optionalData.Length, so a negative size always sends 0.
/// </summary>
public class CG_WarHighest_Start_Msg
{
    public int levelId;
    public int waveId;
    public short optionalSize;
    public byte[] optionalData;

    public CG_WarHighest_Start_Msg()
    {
    }

    public void Read(MsgReader reader)
    {
        this.levelId = reader.readInt();
        this.waveId = reader.readInt();
        this.optionalSize = reader.readShort();
        if (this.optionalSize > 0)
        {
            this.optionalData = reader.readBytes((int)this.optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeInt(this.levelId);
        writer.writeInt(this.waveId);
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
