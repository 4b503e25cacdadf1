/*
 * Serializes an arena overview reply: a feedback code, 64-bit fight power, a 32-bit rank, a club
 * flag string, a count-prefixed list of opponent entries and an optional byte block. The string
 * sits between the fixed-width numbers and the list, so its encoded length decides where the list
 * count starts.
 */
using FengBao_StaticData;
using System.Collections.Generic;

public class GC_Show_Arena_Msg {

    public int feedback /** int 32-bit */;

    /// <summary>
    /// 玩家战力
    /// </summary>
    public long fightPower /** int 64-bit */;

    /// <summary>
    /// 玩家排名
    /// </summary>
    public int rank /** int 32-bit */;

    /// <summary>
    /// 玩家旗号
    /// </summary>
    public string clubFlag;

    /// <summary>
    /// 对手展示数据
    /// </summary>
    public List<ArenaInfo> arenaInfoList = new List<ArenaInfo>();

    public short optionalSize;

    public byte[] optionalData;

    public GC_Show_Arena_Msg() {

	}

    public void Read(MsgReader reader) {
		feedback = reader.readInt();
		fightPower = reader.readLong();
		rank = reader.readInt();
		// readUTF consumes a variable number of bytes, so clubFlag must be read before the list
		// count.
		clubFlag = reader.readUTF();
        {
        // Opponent entries decode one after another and are appended to arenaInfoList.
        int arenaInfoListSize = reader.readInt();
        for (int i = 0; i< arenaInfoListSize; ++i) {
            ArenaInfo item = new ArenaInfo();
            item.Read(reader);
            arenaInfoList.Add(item);
        }
        }
        optionalSize = reader.readShort();
        
		if (optionalSize > 0) {
			optionalData = reader.readBytes(optionalSize);
		}

	}

	public void Write(MsgWriter writer) {
		
		writer.writeInt((int)feedback);
		writer.writeLong((long)fightPower);
		writer.writeInt((int)rank);
        // The string is written at the same position Read expects it, after rank and before the
        // opponent list.
        writer.writeUTF(clubFlag);
        {
        int arenaInfoListSize = arenaInfoList.Count;
        writer.writeInt(arenaInfoListSize);
        for (int i = 0; i < arenaInfoListSize; ++i) {
            ArenaInfo item = arenaInfoList[i];
            item.Write(writer);
        }
        }
        // A mismatched or missing optional block is replaced by a single 0 size.
        if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort(0);
		} else {
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}

}
