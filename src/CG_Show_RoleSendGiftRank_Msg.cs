//CG_Show_RoleSendGiftRank CG_Show_RoleSendGiftRank_Msg
public class CG_Show_RoleSendGiftRank_Msg
{
    public int clubId;
    public int rankType;
    public short optionalSize;
    public byte[] optionalData;

    public CG_Show_RoleSendGiftRank_Msg()
    {
    }

    /// <summary>
    /// Reads clubId, rankType, then the trailer, in exactly the order Write emits them; any
    /// reordering must be mirrored there.
    /// </summary>
    public void Read(MsgReader reader)
    {
        this.clubId = reader.readInt();
        this.rankType = reader.readInt();
        this.optionalSize = reader.readShort();
        if (this.optionalSize > 0)
        {
            this.optionalData = reader.readBytes(this.optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeInt(clubId);
        writer.writeInt(rankType);
        // Writes a bare 0 unless the array length matches optionalSize, e.g. size 4 with a 3-byte
        // array sends only 0, no bytes.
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
