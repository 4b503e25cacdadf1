/*
 * Serializes clubId as an int, giftKey as a long and clubGiftType as an int, in that order, then
 * the optional trailer. With mixed widths, any reordering would misalign the reader.
 */
using UnityEngine;

public class CG_GetClubGift_Msg
{
    public int clubId;
    public long giftKey;
    public int clubGiftType;
    public short optionalSize; public byte[] optionalData;


    public CG_GetClubGift_Msg()
    { }

    public void Read(MsgReader reader)
    {
        this.clubId = reader.readInt();
        // giftKey sits between the two ints, so it is read as a long in the middle.
        this.giftKey = reader.readLong();
        this.clubGiftType = reader.readInt();
        this.optionalSize = reader.readShort();
        if (this.optionalSize > 0)
        {
            this.optionalData = reader.readBytes((int) this.optionalSize);
        }
    }
    public void Write(MsgWriter writer)
    {
        writer.writeInt((int) this.clubId);
        writer.writeLong(this.giftKey);
        writer.writeInt((int) this.clubGiftType);
        // Example: optionalSize 5 with a null optionalData writes 0 and no bytes.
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
