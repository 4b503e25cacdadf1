/*
 * Describes a club entry with its rank, name, flag, level, member counts, apply state and join
 * limits; Read and Write process the fields in one fixed order, with the nested ClubLimitJoinBean
 * reading or writing its own fields, including its own optional block, in the middle of this
 * object's stream and before this object's own optional block.
 */
using UnityEngine;


//军团信息对象

public class ClubInfoBean
{
    //军团id
    public int id;
    //排名
    public short rank;
    //军团名称
    public string clubName;
    //军团旗帜
    public string clubFlag;
    //军团等级
    public short lv;
    //成员数量
    public short memberNum;
    //最大人数
    public short maxMemberNum;
    //是否申请状态
    public short isApply;
    //是否限制加入
    public ClubLimitJoinBean clubLimitJoinBean = new ClubLimitJoinBean();
    public short optionalSize;
    public byte[] optionalData;

    public ClubInfoBean()
    {

    }

    public void Read(MsgReader reader)
    {
        id = reader.readInt();
        rank = reader.readShort();
        clubName = reader.readUTF();
        clubFlag = reader.readUTF();
        lv = reader.readShort();
        memberNum = reader.readShort();
        maxMemberNum = reader.readShort();
        isApply = reader.readShort();
        // The nested object consumes its bytes from the shared reader at this point, so it must
        // stay here in the order, matching the position of its Write call below.
        clubLimitJoinBean.Read(reader);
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
        writer.writeUTF(clubFlag);
        writer.writeShort(lv);
        writer.writeShort(memberNum);
        writer.writeShort(maxMemberNum);
        writer.writeShort(isApply);
        clubLimitJoinBean.Write(writer);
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
