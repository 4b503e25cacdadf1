/*
 * Moves feedback, a counted list of ClimbRole entries and the optional block. The list goes out as
 * an int count followed by each role's own Write.
 */
using System.Collections.Generic;

public class GC_Get_ClimbRanking_Msg{
	public int feedback;
	public List<ClimbRole> roleAttList;
	public short optionalSize;
	public byte[] optionalData;
	public GC_Get_ClimbRanking_Msg(){
		// Exists from construction; Read appends to it and Write reads its Count.
		roleAttList = new List<ClimbRole>();
	}
	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		// A count of 0 or less leaves the list unchanged and the optional length is read next.
		int _roleAttList_Count = reader.readInt();
		for(int i = 0; i < _roleAttList_Count; i++)
		{
			ClimbRole _roleAttList = new ClimbRole();
			_roleAttList.Read(reader);
			roleAttList.Add(_roleAttList);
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
		// With 5 roles, 5 is written, then five ClimbRole records in list order.
		int roleAttListCount = this.roleAttList.Count;
		writer.writeInt(roleAttListCount);
		for(int i = 0; i < roleAttListCount; i++)
		{
			roleAttList[i].Write(writer);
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
