/// <summary>
/// Encodes an int activityId followed by an optional byte block: a short length, then that many
/// bytes. Read fills optionalData only for a positive length. Write sends the bytes only when the
/// array exists and matches a nonzero optionalSize, and otherwise the short 0.
/// </summary>
public class CG_Show_ActivityDetail_Msg
{
    public int activityId;
    public short optionalSize;
    public byte[] optionalData;
    

    public CG_Show_ActivityDetail_Msg()
    {
    }

    public void Read(MsgReader reader)
    {
        activityId = reader.readInt();
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeInt(activityId);
        if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize)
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
