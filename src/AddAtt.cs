/// <summary>
/// Holds three ints, attid, atttype and attvalue, and writes them in the same order Read takes
/// them. The record ends with a short length that is followed by trailer bytes only when that
/// length is positive.
/// </summary>
public class AddAtt
{

    public int attid;
    public int atttype;
    public int attvalue;
    public short optionalSize;
    public byte[] optionalData;

    public void Read(MsgReader reader)
    {
        attid = reader.readInt();
        atttype = reader.readInt();
        attvalue = reader.readInt();
        
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeInt(attid);
        writer.writeInt(atttype);
        writer.writeInt(attvalue);
        
        // If optionalData is null or its length differs from optionalSize, only a 0 length is
        // emitted.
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
