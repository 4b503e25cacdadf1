/// <summary>
/// Has no fields of its own besides the optional block. Its Read consumes only a short length and
/// any positive number of bytes, and its Write writes 0 unless size and array agree.
/// </summary>
public class CG_Worship_Msg
{
    public short optionalSize;
    public byte[] optionalData;

    public CG_Worship_Msg()
    {
    }

    public void Read(MsgReader reader)
    {
        this.optionalSize = reader.readShort();
        if (this.optionalSize > 0)
        {
            this.optionalData = reader.readBytes((int)this.optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        if (this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize)
        {
            writer.writeShort(0);
        }
        else
        {
            writer.writeShort(this.optionalSize);
            writer.writeBytes(this.optionalData);
        }
    }
}
