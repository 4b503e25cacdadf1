//CG_WarDaily_Challenge CG_WarDaily_Challenge_Msg
public class CG_WarDaily_Challenge_Msg
{
    public int warDailyId;
    public short optionalSize;
    public byte[] optionalData;

    public CG_WarDaily_Challenge_Msg()
    {
    }

    /// <summary>
    /// Reads warDailyId before the optional trailer, the same order Write uses.
    /// </summary>
    public void Read(MsgReader reader)
    {
        this.warDailyId = reader.readInt();
        this.optionalSize = reader.readShort();
        if (this.optionalSize > 0)
        {
            this.optionalData = reader.readBytes(this.optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeInt(warDailyId);
        // Size 6 with a 6-byte array writes 6 and the bytes; size 6 with a 5-byte array writes
        // only 0.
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
