/*
 * Carries a hero key and its inspire count, read and written in that order and followed by an
 * optional byte block whose length is given by a leading short.
 */
using UnityEngine;


//鼓舞状态信息

public class ClubHeroInspireInfo
{
    //英雄key
    public long rolekey;
    //加成值
    public int inspireCount;
    public short optionalSize;
    public byte[] optionalData;

    public ClubHeroInspireInfo()
    {

    }

    public void Read(MsgReader reader)
    {
        rolekey = reader.readLong();
        inspireCount = reader.readInt();
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }
        
    }

    public void Write (MsgWriter writer)
    {
        writer.writeLong(rolekey);
        writer.writeInt(inspireCount);
        // The block is sent only when its size is nonzero and matches the array; for example size
        // 4 with a 3-byte array writes just a zero size.
        if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize)
        {
            writer.writeShort(0);
        }
        else
        {
            writer.writeShort(optionalSize);
            writer.writeBytes(optionalData);
        }
    }
}
