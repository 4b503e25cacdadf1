/*
 * Reads and writes feedback, rankType, a counted list of EquipOrnamentsRankInfo entries and the
 * optional block, in that order. The list goes out as an int count followed by each entry's own
 * Write, and comes back by building one entry per count and letting it Read itself.
 */
using System.Collections.Generic;

public class GC_EquipOrnamentsShow_Rank_Msg{
	public int feedback;
	public int rankType;
	public List<EquipOrnamentsRankInfo> rankInfoList;
	public short optionalSize;
	public byte[] optionalData;
	public GC_EquipOrnamentsShow_Rank_Msg(){
		// Created here so Write can take Count even if Read never ran; Read appends, so reading
		// twice into one instance keeps both sets of entries.
		rankInfoList = new List<EquipOrnamentsRankInfo>();
	}
	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		rankType = reader.readInt();
		// A count of 0 or less runs no entry reads.
		int _rankInfoList_Count = reader.readInt();
		for(int i = 0; i < _rankInfoList_Count; i++)
		{
			EquipOrnamentsRankInfo _rankInfoList = new EquipOrnamentsRankInfo();
			_rankInfoList.Read(reader);
			rankInfoList.Add(_rankInfoList);
		}
		optionalSize = reader.readShort();
		if(optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}
	public void Write(MsgWriter writer)
	{
		writer.writeInt(this.feedback);
		writer.writeInt(this.rankType);
		// The count goes first so the reader knows how many EquipOrnamentsRankInfo reads to run,
		// e.g. 3 then three entries.
		int rankInfoListCount = this.rankInfoList.Count;
		writer.writeInt(rankInfoListCount);
		for(int i = 0; i < rankInfoListCount; i++)
		{
			rankInfoList[i].Write(writer);
		}
		if(this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize)
		{
			writer.writeShort(0);
		}
		else
		{
			writer.writeShort(this.optionalSize);
			writer.writeBytes(this.optionalData);
		}
	}
}
