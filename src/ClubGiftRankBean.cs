/// <summary>
/// Serializes uid as a long, then rank and headIcon as ints, roleName as a string, then roleLv,
/// roleVipLv, giftNum and diamondNum as ints, followed by the optional byte block. Fields carry no
/// tags, so Read and Write must match in order and type. A negative or zero optional length leaves
/// optionalData as it was on Read and always writes 0.
/// </summary>
public class ClubGiftRankBean
{
    public long uid;
    public int rank;
    public int headIcon;
    public string roleName;
    public int roleLv;
    public int roleVipLv;
    public int giftNum;
    public int diamondNum;
    public short optionalSize;
    public byte[] optionalData;

    public ClubGiftRankBean()
    {
    }

    public void Read(MsgReader reader)
    {
        this.uid = reader.readLong();
        this.rank = reader.readInt();
        this.headIcon = reader.readInt();
        this.roleName = reader.readUTF();
        this.roleLv = reader.readInt();
        this.roleVipLv = reader.readInt();
        this.giftNum = reader.readInt();
        this.diamondNum = reader.readInt();
        this.optionalSize = reader.readShort();
        if (this.optionalSize > 0)
        {
            this.optionalData = reader.readBytes((int)this.optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeLong(this.uid);
        writer.writeInt(this.rank);
        writer.writeInt(this.headIcon);
        writer.writeUTF(this.roleName);
        writer.writeInt(this.roleLv);
        writer.writeInt(this.roleVipLv);
        writer.writeInt(this.giftNum);
        writer.writeInt(this.diamondNum);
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
