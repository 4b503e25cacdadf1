/// <summary>
/// Serializes a record of eleven fields in a fixed order: uid, headIcon, lv, vipLv, roleName,
/// robTime, itemType, itemId, itemNum, robBest and clickBest. uid and robTime are longs, roleName
/// is a string and the rest are ints, followed by the optional byte block. Read assigns by position
/// with no field tags, so Write must keep this exact order. The optional block is replaced by a
/// single 0 length unless optionalSize is nonzero and equals optionalData.Length.
/// </summary>
public class ChargeFeeRewardBean
{
    public long uid;
    public int headIcon;
    public int lv;
    public int vipLv;
    public string roleName;
    public long robTime;
    public int itemType;
    public int itemId;
    public int itemNum;
    public int robBest;
    public int clickBest;
    public short optionalSize;
    public byte[] optionalData;

    public ChargeFeeRewardBean()
    {
    }

    public void Read(MsgReader reader)
    {
        this.uid = reader.readLong();
        this.headIcon = reader.readInt();
        this.lv = reader.readInt();
        this.vipLv = reader.readInt();
        this.roleName = reader.readUTF();
        this.robTime = reader.readLong();
        this.itemType = reader.readInt();
        this.itemId = reader.readInt();
        this.itemNum = reader.readInt();
        this.robBest = reader.readInt();
        this.clickBest = reader.readInt();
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
        writer.writeLong(this.robTime);
        writer.writeInt(this.itemType);
        writer.writeInt(this.itemId);
        writer.writeInt(this.itemNum);
        writer.writeInt(this.robBest);
        writer.writeInt(this.clickBest);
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
