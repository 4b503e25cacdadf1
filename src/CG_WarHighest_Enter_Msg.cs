/// <summary>
/// Carries nothing but the optional byte block: a short length, then that many bytes when the
/// length is positive. Write falls back to a single 0 length whenever optionalData is null or its
/// length differs from optionalSize.
/// </summary>
public class CG_WarHighest_Enter_Msg
{
    public short optionalSize;
    public byte[] optionalData;

    public CG_WarHighest_Enter_Msg()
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
