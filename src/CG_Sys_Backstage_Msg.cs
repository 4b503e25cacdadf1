//CG_Sys_Backstage CG_Sys_Backstage_Msg
public class CG_Sys_Backstage_Msg
{
    public int msgtype;
    public short optionalSize;
    public byte[] optionalData;

    public CG_Sys_Backstage_Msg()
    {
    }

    /// <summary>
    /// Reads msgtype, then a short size and, only if it is positive, that many bytes.
    /// </summary>
    public void Read(MsgReader reader)
    {
        this.msgtype = reader.readInt();
        this.optionalSize = reader.readShort();
        if (this.optionalSize > 0)
        {
            this.optionalData = reader.readBytes(this.optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeInt(msgtype);
        // Size 8 with an 8-byte array writes 8 and the bytes; size 8 with a 7-byte array writes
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
