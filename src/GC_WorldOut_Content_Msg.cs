/*
 * Carries an adventure content reply: feedback, freeTime, a count-prefixed list of WorldOut
 * entries and the optional byte trailer. Read fills the list by calling WorldOut.Read once per
 * counted entry, and Write emits the list's Count followed by each entry, so the two stay aligned.
 */
using System.Collections.Generic;

/**
	获取冒险信息返回
*/
public class GC_WorldOut_Content_Msg
{
	public int feedback;	//反馈信息(0成功，-1没有该角色的信息)
	
	public int freeTime;	//免费次数
	
	public List<WorldOut> worldOutList = new List<WorldOut>();
	
	
	public short optionalSize;
	public byte[] optionalData;
	
	public GC_WorldOut_Content_Msg()
	{}
	
	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		freeTime = reader.readInt();
		{
			// A count of 0 or below leaves worldOutList as it was; entries are added to it and
			// never replace earlier ones.
			int size = reader.readInt();
			for (int i = 0; i < size; i++)
			{
				WorldOut tempObj = new WorldOut();
				tempObj.Read(reader);
				worldOutList.Add(tempObj);
			}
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
		writer.writeInt(freeTime);
		{
			int size = worldOutList.Count;
			writer.writeInt(size);
			for (int i = 0; i < size; i++)
			{
				worldOutList[i].Write(writer);
			}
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
