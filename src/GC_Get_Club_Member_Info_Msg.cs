/*
 * Moves feedback, a counted list of ClubMemberInfoBean entries and the optional block. Each entry
 * serializes itself after an int count that tells Read how many to build.
 */
using System.Collections.Generic;

public class GC_Get_Club_Member_Info_Msg{
	public int feedback;
	public List<ClubMemberInfoBean> clubMemberList;
	public short optionalSize;
	public byte[] optionalData;
	public GC_Get_Club_Member_Info_Msg(){
		// Made here so Write can count it; Read appends, so reading twice keeps both batches.
		clubMemberList = new List<ClubMemberInfoBean>();
	}
	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		// The count, e.g. 2, means two ClubMemberInfoBean reads before the optional length; 0 or
		// less reads none.
		int _clubMemberList_Count = reader.readInt();
		for(int i = 0; i < _clubMemberList_Count; i++)
		{
			ClubMemberInfoBean _clubMemberList = new ClubMemberInfoBean();
			_clubMemberList.Read(reader);
			clubMemberList.Add(_clubMemberList);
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
		// Count is taken before the loop and written first, matching what Read expects.
		int clubMemberListCount = this.clubMemberList.Count;
		writer.writeInt(clubMemberListCount);
		for(int i = 0; i < clubMemberListCount; i++)
		{
			clubMemberList[i].Write(writer);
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
