/// <summary>
/// Serializes rolekey as a long, then castleId and isComplete as ints, followed by the optional
/// byte block. Read fills optionalData only for a positive short length. Write sends the block only
/// when optionalSize is nonzero and equals optionalData.Length.
/// </summary>
public class ClubHeroHelpChangeInfo
{
    public long rolekey;
    public int castleId;
    public int isComplete;
    public short optionalSize;
    public byte[] optionalData;

    public ClubHeroHelpChangeInfo()
    {
    }

    public void Read(MsgReader reader)
    {
        this.rolekey = reader.readLong();
        this.castleId = reader.readInt();
        this.isComplete = reader.readInt();
        this.optionalSize = reader.readShort();
        if (this.optionalSize > 0)
        {
            this.optionalData = reader.readBytes((int)this.optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeLong(this.rolekey);
        writer.writeInt(this.castleId);
        writer.writeInt(this.isComplete);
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
