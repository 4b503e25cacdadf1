/// <summary>
/// Serializes uid as a long, headIcon, lv and vipLv as ints, roleName as a string, then itemType,
/// itemId and itemNum as ints, followed by the optional byte block. The layout matches the start of
/// ChargeFeeRewardBean except that there is no robTime between roleName and itemType. Write keeps
/// Read's order and writes a 0 optional length on any size mismatch.
/// </summary>
public class ClubGiftRewardBean
{
    public long uid;
    public int headIcon;
    public int lv;
    public int vipLv;
    public string roleName;
    public int itemType;
    public int itemId;
    public int itemNum;
    public short optionalSize;
    public byte[] optionalData;

    public ClubGiftRewardBean()
    {
    }

    public void Read(MsgReader reader)
    {
        this.uid = reader.readLong();
        this.headIcon = reader.readInt();
        this.lv = reader.readInt();
        this.vipLv = reader.readInt();
        this.roleName = reader.readUTF();
        this.itemType = reader.readInt();
        this.itemId = reader.readInt();
        this.itemNum = reader.readInt();
        this.optionalSize = reader.readShort();
        if (this.optionalSize > 0)
        {
            this.optionalData = reader.readBytes((int)this.optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeLong(this.uid);
        writer.writeInt(this.headIcon);
        writer.writeInt(this.lv);
        writer.writeInt(this.vipLv);
        writer.writeUTF(this.roleName);
        writer.writeInt(this.itemType);
        writer.writeInt(this.itemId);
        writer.writeInt(this.itemNum);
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
