/*
 * Records one club's damage result for a level, with club id, level, boss level and remaining boss
 * HP as ints, then the club name as text, then the optional byte block, and Read and Write walk
 * this same order.
 */
using UnityEngine;


//本次过关伤害记录

public class ClubHurtBean
{
    //军团id
    public int clubId;
    //本次打的关卡id
    public int level;
    //关卡BOSS等级
    public int bossLevel;
    //关卡BOSS剩余生命值
    public int bossHP;
    //军团名称
    public string name;
    public short optionalSize;
    public byte[] optionalData;

    public ClubHurtBean()
    {

    }

    public void Read(MsgReader reader)
    {
        clubId = reader.readInt();
        level = reader.readInt();
        bossLevel = reader.readInt();
        bossHP = reader.readInt();
        name = reader.readUTF();
        // A zero or negative size reads no bytes and leaves optionalData as it was, which is null
        // on a freshly built object.
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }
        
    }

    public void Write (MsgWriter writer)
    {
        writer.writeInt(clubId);
        writer.writeInt(level);
        writer.writeInt(bossLevel);
        writer.writeInt(bossHP);
        writer.writeUTF(name);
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
