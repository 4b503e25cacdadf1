/// <summary>
/// Serializes rolekey as a long, roleName as a string, and rank and percentageHp as ints, then the
/// optional byte block. ClubCastleInfo reads and writes lists of these through this class's Read
/// and Write. Any field change here therefore shifts every field that follows such a list in that
/// message.
/// </summary>
public class ClubBattlePvpRankInfo
{
    public long rolekey;
    public string roleName;
    public int rank;
    public int percentageHp;
    public short optionalSize;
    public byte[] optionalData;

    public ClubBattlePvpRankInfo()
    {
    }

    public void Read(MsgReader reader)
    {
        this.rolekey = reader.readLong();
        this.roleName = reader.readUTF();
        this.rank = reader.readInt();
        this.percentageHp = reader.readInt();
        this.optionalSize = reader.readShort();
        if (this.optionalSize > 0)
        {
            this.optionalData = reader.readBytes((int)this.optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeLong(this.rolekey);
        writer.writeUTF(this.roleName);
        writer.writeInt(this.rank);
        writer.writeInt(this.percentageHp);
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
