/// <summary>
/// Serializes chargeNo as a long, then the optional byte block. A block whose size disagrees with
/// its array, such as optionalSize 3 with an empty array, goes out as length 0.
/// </summary>
public class ChargeNoInfo
{
    public long chargeNo;
    public short optionalSize;
    public byte[] optionalData;

    public ChargeNoInfo()
    {
    }

    public void Read(MsgReader reader)
    {
        this.chargeNo = reader.readLong();
        this.optionalSize = reader.readShort();
        if (this.optionalSize > 0)
        {
            this.optionalData = reader.readBytes((int)this.optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeLong(this.chargeNo);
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
