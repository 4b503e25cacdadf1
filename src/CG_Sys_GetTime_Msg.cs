//CG_Sys_GetTime CG_Sys_GetTime_Msg
public class CG_Sys_GetTime_Msg
{
    public short optionalSize;
    public byte[] optionalData;

    public CG_Sys_GetTime_Msg()
    {
    }

    /// <summary>
    /// Reads the short size and then bytes only if that size is above 0.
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
        // Zero size, a null array or a length mismatch all reduce the trailer to a single 0.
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
