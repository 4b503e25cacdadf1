//CG_WarDaily_Buy CG_WarDaily_Buy_Msg
public class CG_WarDaily_Buy_Msg
{
    public int challengeTimes;
    public short optionalSize;
    public byte[] optionalData;

    public CG_WarDaily_Buy_Msg()
    {
    }

    /// <summary>
    /// Reads challengeTimes, then the trailer; a size of 0 or less reads no bytes.
    /// </summary>
    public void Read(MsgReader reader)
    {
        this.challengeTimes = reader.readInt();
        this.optionalSize = reader.readShort();
        if (this.optionalSize > 0)
        {
            this.optionalData = reader.readBytes(this.optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeInt(challengeTimes);
        // The bytes go out only when their length equals optionalSize, otherwise a lone 0 is
        // written.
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
