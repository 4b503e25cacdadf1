/*
 * Moves feedback, a counted list of ContestBattleInfo entries held in histroyEliminateInfoList,
 * and the optional block. The list is an int count followed by entries that read and write
 * themselves.
 */
using System.Collections.Generic;

public class GC_Get_Eliminate_Msg{
	public int feedback;
	public List<ContestBattleInfo> histroyEliminateInfoList;
	public short optionalSize;
	public byte[] optionalData;
	public GC_Get_Eliminate_Msg(){
		// Created here so Write has a list to count; Read adds to it.
		histroyEliminateInfoList = new List<ContestBattleInfo>();
	}
	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		// A count of 0 or less reads no ContestBattleInfo entries before the optional length.
		int _histroyEliminateInfoList_Count = reader.readInt();
		for(int i = 0; i < _histroyEliminateInfoList_Count; i++)
		{
			ContestBattleInfo _histroyEliminateInfoList = new ContestBattleInfo();
			_histroyEliminateInfoList.Read(reader);
			histroyEliminateInfoList.Add(_histroyEliminateInfoList);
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
		// The count precedes the entries, so with 4 entries the stream holds 4 then four records.
		int histroyEliminateInfoListCount = this.histroyEliminateInfoList.Count;
		writer.writeInt(histroyEliminateInfoListCount);
		for(int i = 0; i < histroyEliminateInfoListCount; i++)
		{
			histroyEliminateInfoList[i].Write(writer);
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
