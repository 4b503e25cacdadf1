/// <summary>
/// Serializes roleKey as a long, rank as an int, roleName as a string, then roleLevel, roleVip,
/// image and roleImageCount as ints, followed by the optional byte block. Read and Write use the
/// same positional order. A positive length read fills optionalData, and on writing a mismatched
/// size and array produce a 0 length.
/// </summary>
public class ClubDiceRoleBean
{
    public long roleKey;
    public int rank;
    public string roleName;
    public int roleLevel;
    public int roleVip;
    public int image;
    public int roleImageCount;
    public short optionalSize;
    public byte[] optionalData;

    public ClubDiceRoleBean()
    {
    }

    public void Read(MsgReader reader)
    {
        this.roleKey = reader.readLong();
        this.rank = reader.readInt();
        this.roleName = reader.readUTF();
        this.roleLevel = reader.readInt();
        this.roleVip = reader.readInt();
        this.image = reader.readInt();
        this.roleImageCount = reader.readInt();
        this.optionalSize = reader.readShort();
        if (this.optionalSize > 0)
        {
            this.optionalData = reader.readBytes((int)this.optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeLong(this.roleKey);
        writer.writeInt(this.rank);
        writer.writeUTF(this.roleName);
        writer.writeInt(this.roleLevel);
        writer.writeInt(this.roleVip);
        writer.writeInt(this.image);
        writer.writeInt(this.roleImageCount);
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
