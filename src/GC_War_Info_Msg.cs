/*
 * Holds a level info reply and moves it to and from the MsgReader/MsgWriter stream. Read and Write
 * walk the same sequence: four ints, then four lists each preceded by an int count, whose elements
 * serialize themselves, then a short-length optional byte trailer. The stream carries no field
 * tags, so a change to order or type in one method must be matched in the other, or every later
 * field is taken from the wrong position.
 */
using System.Collections.Generic;

/**
	获取属性返回
*/
public class GC_War_Info_Msg
{
	public int feedback;	//反馈信息（0成功获取，-1没有该关卡信息）
	
	public int LevelId;	//章节id
	
	public int maxWaveId;	//最大波次
	
	public int fightNum;	//伤害
	
	/// <summary>
	/// Read adds to these lists, which are built at construction, without clearing them first;
	/// reading twice into one instance leaves the first message's entries at the front.
	/// </summary>
	public List<HeroXYInfo> HeroXYInfoList = new List<HeroXYInfo>();
	
	public List<GiftInfo> GiftInfoList = new List<GiftInfo>();
	
	public List<WaveInfo> WaveInfoList = new List<WaveInfo>();
	
	public List<WarFirstKillInfo> warFirstKillInfoList = new List<WarFirstKillInfo>();
	
	
	/// <summary>
	/// Length of the trailing opaque bytes; Read fills optionalData only when this is positive, so
	/// on a fresh instance a zero or negative value leaves optionalData null.
	/// </summary>
	public short optionalSize;
	public byte[] optionalData;
	
	public GC_War_Info_Msg()
	{}
	
	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		LevelId = reader.readInt();
		maxWaveId = reader.readInt();
		fightNum = reader.readInt();
		{
			// Count prefix for the hero position list; a value of 0 or below runs the loop no
			// times and goes straight to the gift count.
			int size = reader.readInt();
			for (int i = 0; i < size; i++)
			{
				HeroXYInfo tempObj = new HeroXYInfo();
				tempObj.Read(reader);
				HeroXYInfoList.Add(tempObj);
			}
		}
		{
			int size = reader.readInt();
			for (int i = 0; i < size; i++)
			{
				GiftInfo tempObj = new GiftInfo();
				tempObj.Read(reader);
				GiftInfoList.Add(tempObj);
			}
		}
		{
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
		writer.writeInt(LevelId);
		writer.writeInt(maxWaveId);
		writer.writeInt(fightNum);
		{
			int size = HeroXYInfoList.Count;
			writer.writeInt(size);
			for (int i = 0; i < size; i++)
			{
				HeroXYInfoList[i].Write(writer);
			}
		}
		{
			int size = GiftInfoList.Count;
			writer.writeInt(size);
			for (int i = 0; i < size; i++)
			{
				GiftInfoList[i].Write(writer);
			}
		}
		{
			int size = WaveInfoList.Count;
			writer.writeInt(size);
			for (int i = 0; i < size; i++)
			{
				WaveInfoList[i].Write(writer);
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
		// Example: optionalSize 4 with a 3-byte optionalData fails the length check, so only a 0
		// length goes out and the bytes are dropped.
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
