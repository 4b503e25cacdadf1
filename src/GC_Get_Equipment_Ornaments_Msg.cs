/*
 * Moves feedback, a counted list of HeroEquipInfo entries and the optional block. The list is an
 * int count followed by entries that serialize themselves, and Read rebuilds it one new
 * HeroEquipInfo per count.
 */
using System.Collections.Generic;

public class GC_Get_Equipment_Ornaments_Msg{
	public int feedback;
	public List<HeroEquipInfo> heroEquipInfoList;
	public short optionalSize;
	public byte[] optionalData;
	public GC_Get_Equipment_Ornaments_Msg(){
		// Exists from construction; Read appends, so a reused instance keeps earlier entries.
		heroEquipInfoList = new List<HeroEquipInfo>();
	}
	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		// With a count of 2, two HeroEquipInfo reads run before the optional length; 0 or less
		// runs none.
		int _heroEquipInfoList_Count = reader.readInt();
		for(int i = 0; i < _heroEquipInfoList_Count; i++)
		{
			HeroEquipInfo _heroEquipInfoList = new HeroEquipInfo();
			_heroEquipInfoList.Read(reader);
			heroEquipInfoList.Add(_heroEquipInfoList);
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
		// Count is written first so the reader knows how many entries follow.
		int heroEquipInfoListCount = this.heroEquipInfoList.Count;
		writer.writeInt(heroEquipInfoListCount);
		for(int i = 0; i < heroEquipInfoListCount; i++)
		{
			heroEquipInfoList[i].Write(writer);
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
