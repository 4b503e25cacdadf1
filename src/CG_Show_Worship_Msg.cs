//CG_Show_Worship CG_Show_Worship_Msg
public class CG_Show_Worship_Msg
{
    public short optionalSize;
    public byte[] optionalData;

    public CG_Show_Worship_Msg()
    {
    }

    /// <summary>
    /// Only a positive size triggers a byte read; otherwise optionalData keeps its prior value.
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
        // Example: optionalSize 2 with a 2-byte array writes 2 and both bytes; with a null array
        // it writes 0 alone.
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
