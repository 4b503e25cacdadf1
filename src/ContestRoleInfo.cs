/*
 * Holds one participant in a contest matchup, with identity, club, level, VIP, image, battle
 * value, guess and odds fields, and a counted list of ArenaHeroInfo heroes, followed by the
 * optional byte block. ContestBattleInfo reads and writes a list of these objects, so every field
 * here sits inside that outer stream. A mismatch between Read and Write here therefore misaligns
 * everything after it in the enclosing message.
 */
using System.Collections.Generic;
using UnityEngine;


//竞技场对阵角色信息

public class ContestRoleInfo
{
    //角色ID
    public long roleKey;
    //角色名称
    public string roleName;
    //军团名称
    public string clubName;
    //军团旗帜
    public string clubFlag;
    //等级
    public int roleLevel;
    //VIP
    public int roleVip;
    //形象
    public int image;
    //战力
    public long battlevalue;
    //竞猜的神兽ID
    public int petid;
    //赔率
    public int odds;
    //发放奖励
    public int givereward;
    //英雄列表
    public List<ArenaHeroInfo> heroInfoList = new List<ArenaHeroInfo>();
    public short optionalSize;
    public byte[] optionalData;

    public ContestRoleInfo()
    {

    }

    public void Read(MsgReader reader)
    {
        roleKey = reader.readLong();
        roleName = reader.readUTF();
        clubName = reader.readUTF();
        clubFlag = reader.readUTF();
        roleLevel = reader.readInt();
        roleVip = reader.readInt();
        image = reader.readInt();
		// Battle value is the only long field after the role key and uses the long call on both
		// sides.
		battlevalue = reader.readLong();
        petid = reader.readInt();
        odds = reader.readInt();
        givereward = reader.readInt();
		// Each hero entry reads its own fields; with a count of 2 the loop creates two
		// ArenaHeroInfo objects in stream order and appends them.
		int heroInfoListLength = reader.readInt();
		for(int i = 0; i < heroInfoListLength; i++)
		{
			ArenaHeroInfo vArenaHeroInfo = new ArenaHeroInfo();
			vArenaHeroInfo.Read(reader);
			heroInfoList.Add(vArenaHeroInfo);
		}
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write (MsgWriter writer)
    {
        writer.writeLong(roleKey);
        writer.writeUTF(roleName);
        writer.writeUTF(clubName);
        writer.writeUTF(clubFlag);
        writer.writeInt(roleLevel);
        writer.writeInt(roleVip);
        writer.writeInt(image);
        writer.writeLong(battlevalue);
        writer.writeInt(petid);
        writer.writeInt(odds);
        writer.writeInt(givereward);
		int heroInfoListLength = heroInfoList.Count;
		writer.writeInt(heroInfoListLength);
		for(int i = 0; i < heroInfoListLength; i++)
		{
			heroInfoList[i].Write(writer);
		}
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
