//CG_UseItem_BagInfo CG_UseItem_BagInfo_Msg
public class CG_UseItem_BagInfo_Msg
{
    public long itemKey;
    public int count;
    public short optionalSize;
    public byte[] optionalData;

    public CG_UseItem_BagInfo_Msg()
    {
    }

    /// <summary>
    /// Reads itemKey as a long and count as an int before the trailer, mirroring the order and
    /// types Write uses.
    /// </summary>
    public void Read(MsgReader reader)
    {
        this.itemKey = reader.readLong();
        this.count = reader.readInt();
        this.optionalSize = reader.readShort();
        if (this.optionalSize > 0)
        {
            this.optionalData = reader.readBytes(this.optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeLong(itemKey);
        writer.writeInt(count);
        // Example: optionalSize 2 with a 2-byte array writes 2 and both bytes; a null array writes
        // 0 only.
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
