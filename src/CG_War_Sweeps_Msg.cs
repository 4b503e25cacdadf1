/// <summary>
/// Serializes isFast, waveId and num as ints in that order, then the optional byte block. The
/// layout is identical to CG_War_Start_Msg's. Read fills optionalData only for a positive short
/// length, and Write drops a block whose array length differs from optionalSize.
/// </summary>
public class CG_War_Sweeps_Msg
{
    public int isFast;
    public int waveId;
    public int num;
    public short optionalSize;
    public byte[] optionalData;

    public CG_War_Sweeps_Msg()
    {
    }

    public void Read(MsgReader reader)
    {
        this.isFast = reader.readInt();
        this.waveId = reader.readInt();
        this.num = reader.readInt();
        this.optionalSize = reader.readShort();
        if (this.optionalSize > 0)
        {
            this.optionalData = reader.readBytes((int)this.optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeInt(this.isFast);
        writer.writeInt(this.waveId);
        writer.writeInt(this.num);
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
