//CG_WarDaily_ChallengeTimes CG_WarDaily_ChallengeTimes_Msg
public class CG_WarDaily_ChallengeTimes_Msg
{
    public short optionalSize;
    public byte[] optionalData;

    public CG_WarDaily_ChallengeTimes_Msg()
    {
    }

    /// <summary>
    /// Body is just the trailer; optionalData is filled only for a positive size and otherwise
    /// keeps its prior value.
    /// </summary>
    public void Read(MsgReader reader)
    {
        this.optionalSize = reader.readShort();
        if (this.optionalSize > 0)
        {
            this.optionalData = reader.readBytes(this.optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        // Zero, negative or mismatched sizes and a null array all collapse to a single 0.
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
