/*
 * Moves feedback, ranktype, a counted list of BossRole entries and the optional block. The list is
 * an int count followed by entries that serialize themselves.
 */
using System.Collections.Generic;

public class GC_Get_BossRanking_Msg{
	public int feedback;
	public int ranktype;
	public List<BossRole> roleList;
	public short optionalSize;
	public byte[] optionalData;
	public GC_Get_BossRanking_Msg(){
		// Read appends here, so a reused instance keeps earlier roles; Write counts whatever is in
		// it.
		roleList = new List<BossRole>();
	}
	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		ranktype = reader.readInt();
		// A count of 0 or less reads no BossRole entries and moves on to the optional length.
		int _roleList_Count = reader.readInt();
		for(int i = 0; i < _roleList_Count; i++)
		{
			BossRole _roleList = new BossRole();
			_roleList.Read(reader);
			roleList.Add(_roleList);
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
		writer.writeInt(this.ranktype);
		// The count precedes the roles, e.g. 10 then ten BossRole records in list order.
		int roleListCount = this.roleList.Count;
		writer.writeInt(roleListCount);
		for(int i = 0; i < roleListCount; i++)
		{
			roleList[i].Write(writer);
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
