/*
 * Carries the battle start reply as feedback, secrId, waveId, a count-prefixed HeroHelpInfo list
 * and the optional byte trailer. Read and Write mirror each other field for field. Each
 * HeroHelpInfo reads and writes its own nested hero record and equipment list, so most of the
 * message's length comes from that list.
 */
using System.Collections.Generic;

/**
	启动战斗
*/
public class GC_War_Start_Msg
{
	public int feedback;	//反馈信息（0成功启动战斗）
	
	public long secrId;	//战斗的密码
	
	public int waveId;	//当前波次
	
	public List<HeroHelpInfo> heroHelpInfoList = new List<HeroHelpInfo>();
	
	public short optionalSize;
	public byte[] optionalData;
	
	public GC_War_Start_Msg()
	{}
	
	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		// Taken as a long, not an int; the writeLong in Write keeps both sides at the same width.
		secrId = reader.readLong();
		waveId = reader.readInt();
		{
			// Example: a count of 2 reads two complete HeroHelpInfo records, nested parts
			// included, before the trailer length.
			int size = reader.readInt();
			for (int i = 0; i < size; i++)
			{
				HeroHelpInfo tempObj = new HeroHelpInfo();
				tempObj.Read(reader);
				heroHelpInfoList.Add(tempObj);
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
		writer.writeLong(secrId);
		writer.writeInt(waveId);
		{
			int size = heroHelpInfoList.Count;
			writer.writeInt(size);
			for (int i = 0; i < size; i++)
			{
				heroHelpInfoList[i].Write(writer);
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
