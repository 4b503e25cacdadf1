/*
 * Carries one club member's profile as twelve fields, covering id, head icon, name, level, VIP,
 * title, contribution totals, last login time, online flag and fight power, moved by Read and
 * Write in one shared order and followed by the optional byte block.
 */
using UnityEngine;


//军团成员信息

public class ClubMemberInfoBean
{
    //角色id
    public long uid;
    //头像
    public int headIcon;
    //名字
    public string roleName;
    //等级
    public int roleLv;
    //VIP
    public int vipLv;
    //职务
    public int title;
    //总贡献
    public int totalContribute;
    //昨日贡献
    public int yestContribute;
    //最后登陆时间
    public long lastLoginTime;
    //是否在线
    public short isOnline;
    //战力
    public int fightPower;
    //今日贡献
    public int todayContribute;
    public short optionalSize;
    public byte[] optionalData;

    public ClubMemberInfoBean()
    {

    }

    public void Read(MsgReader reader)
    {
        uid = reader.readLong();
        headIcon = reader.readInt();
        roleName = reader.readUTF();
        roleLv = reader.readInt();
        vipLv = reader.readInt();
        title = reader.readInt();
        totalContribute = reader.readInt();
        yestContribute = reader.readInt();
        lastLoginTime = reader.readLong();
        isOnline = reader.readShort();
        fightPower = reader.readInt();
        // Today's contribution sits after fight power on the stream, not beside the other
        // contribution fields, so reordering the field declarations must not reorder these calls.
        todayContribute = reader.readInt();
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }
        
    }

    public void Write (MsgWriter writer)
    {
        writer.writeLong(uid);
        writer.writeInt(headIcon);
        writer.writeUTF(roleName);
        writer.writeInt(roleLv);
        writer.writeInt(vipLv);
        writer.writeInt(title);
        writer.writeInt(totalContribute);
        writer.writeInt(yestContribute);
        writer.writeLong(lastLoginTime);
        writer.writeShort(isOnline);
        writer.writeInt(fightPower);
        writer.writeInt(todayContribute);
        // A null array, a zero size or a length mismatch all produce a single zero short and no
        // bytes.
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
