/// <summary>
/// Serializes one int clubId followed by the short-length trailer, in the same order for both
/// directions.
/// </summary>
public class CG_BUY_DARE_NUM_Msg
{

    public int clubId;
    public short optionalSize;
    public byte[] optionalData;

    public void Read(MsgReader reader)
    {
        clubId = reader.readInt();
        
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeInt(clubId);
        
        // Unless the trailer's size and bytes agree, only a 0 length is sent.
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
