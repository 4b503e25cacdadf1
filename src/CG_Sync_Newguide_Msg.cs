//CG_Sync_Newguide CG_Sync_Newguide_Msg
public class CG_Sync_Newguide_Msg
{
    public int step;
    public int detailedStep;
    public short optionalSize;
    public byte[] optionalData;

    public CG_Sync_Newguide_Msg()
    {
    }

    /// <summary>
    /// Reads step, then detailedStep, then the trailer, matching Write; both are ints, so a swap on
    /// one side alone would silently exchange their values.
    /// </summary>
    public void Read(MsgReader reader)
    {
        this.step = reader.readInt();
        this.detailedStep = reader.readInt();
        this.optionalSize = reader.readShort();
        if (this.optionalSize > 0)
        {
            this.optionalData = reader.readBytes(this.optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeInt(step);
        writer.writeInt(detailedStep);
        // Sends a bare 0 unless optionalData exists and its length equals optionalSize, so no
        // stray byte count goes out.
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
