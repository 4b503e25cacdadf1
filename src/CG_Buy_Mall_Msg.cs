/// <summary>
/// Serializes three ints, mallType, shopId and count, in that order, followed by a short length and
/// trailer bytes when the length is positive.
/// </summary>
public class CG_Buy_Mall_Msg
{

    public int mallType;
    public int shopId;
    public int count;
    public short optionalSize;
    public byte[] optionalData;

    public void Read(MsgReader reader)
    {
        mallType = reader.readInt();
        shopId = reader.readInt();
        count = reader.readInt();
        
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeInt(mallType);
        writer.writeInt(shopId);
        writer.writeInt(count);
        
        // The trailer is kept only when optionalSize matches a non-null optionalData; otherwise 0
        // is written.
        if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize)
        {
            writer.writeShort(0);
        }
        else
        {
            writer.writeShort(optionalSize);
            writer.writeBytes(optionalData);
        }
    }
}
