//CG_Sweep_Steps CG_Sweep_Steps_Msg
public class CG_Sweep_Steps_Msg
{
    public short optionalSize;
    public byte[] optionalData;

    public CG_Sweep_Steps_Msg()
    {
    }

    /// <summary>
    /// The whole body is the optional trailer; a size of 0 or less reads nothing further.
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
        // Example: optionalSize 1 with a 1-byte array writes 1 and that byte; a null array writes
        // 0.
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
