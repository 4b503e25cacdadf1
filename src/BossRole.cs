/*
 * Moves one ranking entry through the stream. It carries the long rolekey, the nickname string,
 * the int ranking, the long hurt, three ints and clubFlag, followed by the short-length trailer.
 * Field order in Write is a copy of Read's.
 */
using System;


public class BossRole
{

    public long rolekey;
    public String nickname;
    public int ranking;
    public long hurt;
    public int image;
    public int lv;
    public int vip;
    public String clubFlag;
    public short optionalSize;
    public byte[] optionalData;

    public void Read(MsgReader reader)
    {
        rolekey = reader.readLong();
        nickname = reader.readUTF();
        ranking = reader.readInt();
        // hurt is a long while ranking before it is an int; swapping either type shifts every
        // later field.
        hurt = reader.readLong();
        image = reader.readInt();
        lv = reader.readInt();
        vip = reader.readInt();
        clubFlag = reader.readUTF();
        
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeLong(rolekey);
        writer.writeUTF(nickname);
        writer.writeInt(ranking);
        writer.writeLong(hurt);
        writer.writeInt(image);
        writer.writeInt(lv);
        writer.writeInt(vip);
        writer.writeUTF(clubFlag);
        
        // If optionalData is missing or its length is not optionalSize, only a 0 length is
        // written.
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
