/// <summary>
/// Serializes a long artifactKey followed by an optional byte block framed by a short length. Read
/// assigns optionalData only when that length is positive. Write emits the bytes only when the
/// array exists and its length equals a nonzero optionalSize, and otherwise the short 0.
/// </summary>
public class CG_Resolve_Artifact_Msg
{
    public long artifactKey;
    public short optionalSize;
    public byte[] optionalData;
    

    public CG_Resolve_Artifact_Msg()
    {
    }

    public void Read(MsgReader reader)
    {
        artifactKey = reader.readLong();
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeLong(artifactKey);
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
