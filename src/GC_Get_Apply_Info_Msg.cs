/*
 * Moves feedback, a counted list of ApplyMemberInfoBean entries and the optional block. Each entry
 * reads and writes its own fields, so the list is an int count followed by those entries back to
 * back.
 */
using System.Collections.Generic;

public class GC_Get_Apply_Info_Msg{
	public int feedback;
	public List<ApplyMemberInfoBean> applyMemberList;
	public short optionalSize;
	public byte[] optionalData;
	public GC_Get_Apply_Info_Msg(){
		// Made here so Write has a list to count; Read adds to it, so reuse of an instance keeps
		// old entries.
		applyMemberList = new List<ApplyMemberInfoBean>();
	}
	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		// The count decides how many ApplyMemberInfoBean reads follow; 0 or less reads none.
		int _applyMemberList_Count = reader.readInt();
		for(int i = 0; i < _applyMemberList_Count; i++)
		{
			ApplyMemberInfoBean _applyMemberList = new ApplyMemberInfoBean();
			_applyMemberList.Read(reader);
			applyMemberList.Add(_applyMemberList);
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
		// The count written here is taken before the loop so the entries written match it.
		int applyMemberListCount = this.applyMemberList.Count;
		writer.writeInt(applyMemberListCount);
		for(int i = 0; i < applyMemberListCount; i++)
		{
			applyMemberList[i].Write(writer);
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
