//CG_Show_SignIn CG_Show_SignIn_Msg
public class CG_Show_SignIn_Msg
{
    public short optionalSize;
    public byte[] optionalData;

    public CG_Show_SignIn_Msg()
    {
    }

    /// <summary>
    /// A size of zero or less reads no bytes and leaves optionalData as it was, null on a fresh
    /// instance.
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
        // Any mismatch, such as size 3 with a 2-byte array, collapses to a lone 0 with no bytes.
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
