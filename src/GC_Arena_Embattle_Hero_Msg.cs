/*
 * Returns an arena formation result: a feedback code, a long fight power and a counted list of
 * ArenaEmbattleInfo entries, then the optional byte block. Read creates each entry and lets it
 * read its own bytes from the shared reader. Write emits the list size followed by each entry in
 * list order, mirroring Read.
 */
using System.Collections.Generic;
using UnityEngine;


//布阵


public class GC_Arena_Embattle_Hero_Msg
{
    //当前ui消息
    public int feedback;
    //战力
    public long fightPower;
    public List<ArenaEmbattleInfo> arenaEmbattleList = new List<ArenaEmbattleInfo>();
    public short optionalSize;
    public byte[] optionalData;
    
    public GC_Arena_Embattle_Hero_Msg()
    {
        
    }

    public void Read(MsgReader reader)
    {
        feedback = reader.readInt();
        fightPower = reader.readLong();
		// Entries are appended in stream order; a count of zero or below leaves the list as it
		// was.
		int arenaEmbattleListLength = reader.readInt();
		for(int i = 0; i < arenaEmbattleListLength; i++)
		{
			ArenaEmbattleInfo vArenaEmbattleInfoElement = new ArenaEmbattleInfo();
			vArenaEmbattleInfoElement.Read(reader);
			arenaEmbattleList.Add(vArenaEmbattleInfoElement);
		}
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }
        
    }

    public void Write(MsgWriter writer)
    {
        writer.writeInt(feedback);
        writer.writeLong(fightPower);
		int arenaEmbattleListLength = arenaEmbattleList.Count;
		writer.writeInt(arenaEmbattleListLength);
		for(int i = 0; i < arenaEmbattleListLength; i++)
		{
			arenaEmbattleList[i].Write(writer);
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
