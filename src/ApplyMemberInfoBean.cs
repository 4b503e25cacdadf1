/*
 * Maps one applicant record to and from the stream: a long uid, an int headIcon, the roleName
 * string and three more ints. The record ends with the usual short-length trailer. The field order
 * in Write mirrors Read exactly, because the format carries no field tags.
 */
using System;


public class ApplyMemberInfoBean
{

    public long uid;
    public int headIcon;
    public String roleName;
    public int roleLv;
    public int vipLv;
    public int fightPower;
    public short optionalSize;
    public byte[] optionalData;

    public void Read(MsgReader reader)
    {
        uid = reader.readLong();
        headIcon = reader.readInt();
        roleName = reader.readUTF();
        roleLv = reader.readInt();
        vipLv = reader.readInt();
        fightPower = reader.readInt();
        
        // A length of zero or below leaves optionalData as it was, which stays null on a fresh
        // instance.
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeLong(uid);
        writer.writeInt(headIcon);
        writer.writeUTF(roleName);
        writer.writeInt(roleLv);
        writer.writeInt(vipLv);
        writer.writeInt(fightPower);
        
        // Write keeps the trailer only when optionalSize equals optionalData.Length; otherwise it
        // sends length 0.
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
