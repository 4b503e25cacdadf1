/// <summary>
/// Serializes chargeId and isDraw as two ints, then the optional byte block. Read skips the byte
/// read for a zero or negative length. Write writes the block only when optionalData exists and its
/// length equals optionalSize.
/// </summary>
public class ChargeFirstDoubleInfo
{
    public int chargeId;
    public int isDraw;
    public short optionalSize;
    public byte[] optionalData;

    public ChargeFirstDoubleInfo()
    {
    }

    public void Read(MsgReader reader)
    {
        this.chargeId = reader.readInt();
        this.isDraw = reader.readInt();
        this.optionalSize = reader.readShort();
        if (this.optionalSize > 0)
        {
            this.optionalData = reader.readBytes((int)this.optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeInt(this.chargeId);
        writer.writeInt(this.isDraw);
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
