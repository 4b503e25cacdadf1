/*
 * Describes one contest matchup: stage, round, winner id and battle record id, then a counted list
 * of ContestRoleInfo entries, then the optional byte block. Read builds each role entry and lets
 * it consume its own bytes, and Write mirrors that order. Only the fields declared here are
 * serialized; neither method touches the UISuperGridItemInfo base.
 */
using System.Collections.Generic;
using UnityEngine;


//竞技战斗对阵信息

public class ContestBattleInfo : UISuperGridItemInfo
{
    //阶段
    public int stage;
    //轮数
    public int round;
    //胜利UID
    public long winuid;
    //对战信息id
    public long battleinfoid;
    public List<ContestRoleInfo> contestRoleList = new List<ContestRoleInfo>();
    public short optionalSize;
    public byte[] optionalData;

    public ContestBattleInfo()
    {

    }

    public void Read(MsgReader reader)
    {
        stage = reader.readInt();
        round = reader.readInt();
        winuid = reader.readLong();
        battleinfoid = reader.readLong();
		// A zero or negative count adds nothing; entries are appended, so reading into a used
		// instance keeps its earlier roles.
		int contestRoleListLength = reader.readInt();
		for(int i = 0; i < contestRoleListLength; i++)
		{
			ContestRoleInfo vContestRoleInfo = new ContestRoleInfo();
			vContestRoleInfo.Read(reader);
			contestRoleList.Add(vContestRoleInfo);
		}
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write (MsgWriter writer)
    {
        writer.writeInt(stage);
        writer.writeInt(round);
        writer.writeLong(winuid);
        writer.writeLong(battleinfoid);
		int contestRoleListLength = contestRoleList.Count;
		writer.writeInt(contestRoleListLength);
		for(int i = 0; i < contestRoleListLength; i++)
		{
			contestRoleList[i].Write(writer);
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
