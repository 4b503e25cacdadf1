//CG_Sort_BagInfo CG_Sort_BagInfo_Msg
public class CG_Sort_BagInfo_Msg
{
    public int bagType;
    public short optionalSize;
    public byte[] optionalData;

    public CG_Sort_BagInfo_Msg()
    {
    }

    /// <summary>
    /// Reads bagType, then the size-prefixed trailer; Write emits them in that same order.
    /// </summary>
    public void Read(MsgReader reader)
    {
        this.bagType = reader.readInt();
        this.optionalSize = reader.readShort();
        if (this.optionalSize > 0)
        {
            this.optionalData = reader.readBytes(this.optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeInt(bagType);
        // Sends the trailer only when size and array length agree, e.g. 6 with a 6-byte array;
        // otherwise just a 0.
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
