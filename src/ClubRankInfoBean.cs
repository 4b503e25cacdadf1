/*
 * Holds one row of the club ranking, with id, rank, name, level, leader name, experience, leader
 * VIP and member count, then the optional byte block; Read and Write use the same order and the
 * same call per field, so rank and level go through the short calls while the numeric rest use the
 * int calls.
 */
using UnityEngine;


//军团排行信息

public class ClubRankInfoBean
{
    //军团id
    public int id;
    //排名
    public short rank;
    //军团名称
    public string clubName;
    //军团等级
    public short lv;
    //军团长名字
    public string leadName;
    //军团经验
    public int exp;
    //VIP
    public int leadVip;
    //成员数量
    public int memberNum;
    public short optionalSize;
    public byte[] optionalData;

    public ClubRankInfoBean()
    {

    }

    public void Read(MsgReader reader)
    {
        id = reader.readInt();
        rank = reader.readShort();
        clubName = reader.readUTF();
        lv = reader.readShort();
        leadName = reader.readUTF();
        exp = reader.readInt();
        leadVip = reader.readInt();
        memberNum = reader.readInt();
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }
        
    }

    public void Write (MsgWriter writer)
    {
        writer.writeInt(id);
        writer.writeShort(rank);
        writer.writeUTF(clubName);
        writer.writeShort(lv);
        writer.writeUTF(leadName);
        writer.writeInt(exp);
        writer.writeInt(leadVip);
        writer.writeInt(memberNum);
        // The trailer becomes a single zero short unless size, array and array length all agree.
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
