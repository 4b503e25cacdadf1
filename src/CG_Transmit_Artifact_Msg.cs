//CG_Transmit_Artifact CG_Transmit_Artifact_Msg
public class CG_Transmit_Artifact_Msg
{
    public long formArtifactKey;
    public long toArtifactKey;
    public short optionalSize;
    public byte[] optionalData;

    public CG_Transmit_Artifact_Msg()
    {
    }

    /// <summary>
    /// Reads formArtifactKey before toArtifactKey, as Write does; both are longs, so reordering
    /// only one side would silently exchange the two keys.
    /// </summary>
    public void Read(MsgReader reader)
    {
        this.formArtifactKey = reader.readLong();
        this.toArtifactKey = reader.readLong();
        this.optionalSize = reader.readShort();
        if (this.optionalSize > 0)
        {
            this.optionalData = reader.readBytes(this.optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeLong(formArtifactKey);
        writer.writeLong(toArtifactKey);
        // Size and bytes are sent only when they agree; e.g. size 3 with a 3-byte array writes 3
        // and the bytes, else 0 alone.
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
