/*
 * Moves feedback, a counted list of AuditionBattleInfo entries, and the optional block. Write
 * sends the list size as an int and then each entry's own Write; Read rebuilds the list by
 * creating one AuditionBattleInfo per count and letting it read itself.
 */
using System.Collections.Generic;

public class GC_Get_Audition_Msg{
	public int feedback;
	public List<AuditionBattleInfo> contestAuditionBattleInfoList;
	public short optionalSize;
	public byte[] optionalData;
	public GC_Get_Audition_Msg(){
		// The list exists from construction so both Write and Read can use it directly.
		contestAuditionBattleInfoList = new List<AuditionBattleInfo>();
	}
	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		// With a count of 3, three AuditionBattleInfo entries are read back to back before the
		// optional length.
		int _contestAuditionBattleInfoList_Count = reader.readInt();
		for(int i = 0; i < _contestAuditionBattleInfoList_Count; i++)
		{
			AuditionBattleInfo _contestAuditionBattleInfoList = new AuditionBattleInfo();
			_contestAuditionBattleInfoList.Read(reader);
			contestAuditionBattleInfoList.Add(_contestAuditionBattleInfoList);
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
		// Entries are written in list order, which is the order Read will add them back.
		int contestAuditionBattleInfoListCount = this.contestAuditionBattleInfoList.Count;
		writer.writeInt(contestAuditionBattleInfoListCount);
		for(int i = 0; i < contestAuditionBattleInfoListCount; i++)
		{
			contestAuditionBattleInfoList[i].Write(writer);
		}
		// A zero size, null array or length mismatch writes length 0 with no bytes.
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
