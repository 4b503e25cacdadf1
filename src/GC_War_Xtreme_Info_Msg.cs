/*
 * Holds an info reply laid out like GC_War_Info_Msg but with no level id and with an elite wave
 * gift list. The stream has three ints, then WaveInfo, EliteWaveGiftInfo and WarFirstKillInfo
 * lists, each preceded by its count, then the optional trailer. Only the counts mark where one
 * list ends, so both methods must keep the sections in this order.
 */
using System.Collections.Generic;

/**
	获取属性返回
*/
public class GC_War_Xtreme_Info_Msg
{
	public int feedback;	//反馈信息（0成功获取，-1没有该关卡信息）
	
	public int maxWaveId;	//最大波次
	
	public int fightNum;	//伤害
	
	/// <summary>
	/// Read appends to this list; an instance that is read again keeps the earlier waves ahead of
	/// the new ones.
	/// </summary>
	public List<WaveInfo> WaveInfoList = new List<WaveInfo>();
	
	public List<EliteWaveGiftInfo> eliteWaveGiftList = new List<EliteWaveGiftInfo>();
	
	public List<WarFirstKillInfo> warFirstKillInfoList = new List<WarFirstKillInfo>();
	
	
	public short optionalSize;
	public byte[] optionalData;
	
	public GC_War_Xtreme_Info_Msg()
	{}
	
	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		maxWaveId = reader.readInt();
		fightNum = reader.readInt();
		{
			// Example: a count of 3 consumes three WaveInfo records in turn; a count of 0 reads
			// nothing and moves on to the elite gift count.
			int size = reader.readInt();
			for (int i = 0; i < size; i++)
			{
				WaveInfo tempObj = new WaveInfo();
				tempObj.Read(reader);
				WaveInfoList.Add(tempObj);
			}
		}
		{
			int size = reader.readInt();
			for (int i = 0; i < size; i++)
			{
				EliteWaveGiftInfo tempObj = new EliteWaveGiftInfo();
				tempObj.Read(reader);
				eliteWaveGiftList.Add(tempObj);
			}
		}
		{
			int size = reader.readInt();
			for (int i = 0; i < size; i++)
			{
				WarFirstKillInfo tempObj = new WarFirstKillInfo();
				tempObj.Read(reader);
				warFirstKillInfoList.Add(tempObj);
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
		writer.writeInt(maxWaveId);
		writer.writeInt(fightNum);
		{
			int size = WaveInfoList.Count;
			writer.writeInt(size);
			for (int i = 0; i < size; i++)
			{
				WaveInfoList[i].Write(writer);
			}
		}
		{
			int size = eliteWaveGiftList.Count;
			writer.writeInt(size);
			for (int i = 0; i < size; i++)
			{
				eliteWaveGiftList[i].Write(writer);
			}
		}
		{
			int size = warFirstKillInfoList.Count;
			writer.writeInt(size);
			for (int i = 0; i < size; i++)
			{
				warFirstKillInfoList[i].Write(writer);
			}
		}
		// The trailer goes out only when optionalSize is nonzero and matches optionalData.Length;
		// otherwise a lone 0 is written.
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
