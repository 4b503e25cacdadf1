//CG_Sys_Exit CG_Sys_Exit_Msg
public class CG_Sys_Exit_Msg
{
    public short optionalSize;
    public byte[] optionalData;

    public CG_Sys_Exit_Msg()
    {
    }

    /// <summary>
    /// Body is only the trailer; without a positive size no bytes are read and optionalData keeps
    /// its value.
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
        // A null or wrongly sized array writes 0 so the reader expects no bytes.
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
