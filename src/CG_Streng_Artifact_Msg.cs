//CG_Streng_Artifact CG_Streng_Artifact_Msg
public class CG_Streng_Artifact_Msg
{
    public long artifactKey;
    public short optionalSize;
    public byte[] optionalData;

    public CG_Streng_Artifact_Msg()
    {
    }

    /// <summary>
    /// Reads artifactKey as a long before the trailer, mirroring Write; reading it as an int would
    /// misalign everything after it.
    /// </summary>
    public void Read(MsgReader reader)
    {
        this.artifactKey = reader.readLong();
        this.optionalSize = reader.readShort();
        if (this.optionalSize > 0)
        {
            this.optionalData = reader.readBytes(this.optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeLong(artifactKey);
        // Falls back to writing 0 when optionalData is null or its length differs from
        // optionalSize.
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
