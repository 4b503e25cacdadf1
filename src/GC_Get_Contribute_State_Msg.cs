/*
 * Moves feedback, a counted list of int ids, an int scoreLv, a second counted list of int ids and
 * the optional block. Each list is an int count followed by that many ints, so scoreLv can only be
 * found after the whole first list is read.
 */
using System.Collections.Generic;

public class GC_Get_Contribute_State_Msg{
	public int feedback;
	public List<int> rewardScoreIdList;
	public int scoreLv;
	public List<int> contributeFinishIdList;
	public short optionalSize;
	public byte[] optionalData;
	public GC_Get_Contribute_State_Msg(){
		// Both lists exist from construction so Write can count them; Read appends ids to them.
		rewardScoreIdList = new List<int>();
		contributeFinishIdList = new List<int>();
	}
	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		// With a count of 3, three ints follow before scoreLv.
		int _rewardScoreIdList_Count = reader.readInt();
		for(int i = 0; i < _rewardScoreIdList_Count; i++)
		{
			int _rewardScoreIdList = reader.readInt();
			rewardScoreIdList.Add(_rewardScoreIdList);
		}
		// scoreLv separates the two lists, so it must stay between them in both methods.
		scoreLv = reader.readInt();
		int _contributeFinishIdList_Count = reader.readInt();
		for(int i = 0; i < _contributeFinishIdList_Count; i++)
		{
			int _contributeFinishIdList = reader.readInt();
			contributeFinishIdList.Add(_contributeFinishIdList);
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
		// Each count is written before its ids, e.g. 2, 11, 12 for two ids.
		int rewardScoreIdListCount = this.rewardScoreIdList.Count;
		writer.writeInt(rewardScoreIdListCount);
		for(int i = 0; i < rewardScoreIdListCount; i++)
		{
			writer.writeInt(rewardScoreIdList[i]);
		}
		writer.writeInt(this.scoreLv);
		int contributeFinishIdListCount = this.contributeFinishIdList.Count;
		writer.writeInt(contributeFinishIdListCount);
		for(int i = 0; i < contributeFinishIdListCount; i++)
		{
			writer.writeInt(contributeFinishIdList[i]);
		}
		// A bad size or array falls back to length 0 with no bytes.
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
