/// <summary>
/// Serializes chargeNo as a long and status as an int, in that order, then the optional byte block.
/// Read and Write must agree on this order because the fields are read by position with no tags.
/// </summary>
public class ChargeStateInfo
{
    public long chargeNo;
    public int status;
    public short optionalSize;
    public byte[] optionalData;

    public ChargeStateInfo()
    {
    }

    public void Read(MsgReader reader)
    {
        this.chargeNo = reader.readLong();
        this.status = reader.readInt();
        this.optionalSize = reader.readShort();
        if (this.optionalSize > 0)
        {
            this.optionalData = reader.readBytes((int)this.optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeLong(this.chargeNo);
        writer.writeInt(this.status);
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
