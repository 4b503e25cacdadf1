//CG_SignIn CG_SignIn_Msg
public class CG_SignIn_Msg
{
    public int type;
    public short optionalSize;
    public byte[] optionalData;

    public CG_SignIn_Msg()
    {
    }

    /// <summary>
    /// Reads type, then the trailer, in the same order Write uses; the two methods must stay in
    /// step.
    /// </summary>
    public void Read(MsgReader reader)
    {
        this.type = reader.readInt();
        this.optionalSize = reader.readShort();
        if (this.optionalSize > 0)
        {
            this.optionalData = reader.readBytes(this.optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeInt(type);
        // A zero, null or mismatched trailer becomes a single 0, so a stale optionalSize cannot
        // announce bytes that are not sent.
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
