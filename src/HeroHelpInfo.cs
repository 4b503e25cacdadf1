/*
 * Carries one helper hero: the role key and name, a full embedded HeroAttributeBean, a
 * count-prefixed HeroEquipInfo list and the optional byte trailer. Read hands the same reader to
 * the embedded bean, which consumes its whole record, skills included, before this class reads the
 * equipment count.
 */
using System.Collections.Generic;

public class HeroHelpInfo
{
	public long rolekey;	//人物Id
	
	public string roleName;	//人物名称
	
	

	/// <summary>
	/// Created with the object, so Read fills it in place rather than replacing it.
	/// </summary>
	public HeroAttributeBean heroDetailed = new HeroAttributeBean();	//英雄详情
	
	public List<HeroEquipInfo> heroEquipInfoList = new List<HeroEquipInfo>();
	
	public short optionalSize;
	public byte[] optionalData;
	
	public HeroHelpInfo()
	{}
	
	public void Read(MsgReader reader)
	{
		rolekey = reader.readLong();
		roleName = reader.readUTF();
		// Must run between the name and the equipment count; Write calls heroDetailed.Write at the
		// same point.
		heroDetailed.Read(reader);
		{
			// Example: a count of 2 reads two four-int equipment entries, each with its own
			// trailer.
			int size = reader.readInt();
			for (int i = 0; i < size; i++)
			{
				HeroEquipInfo tempObj = new HeroEquipInfo();
				tempObj.Read(reader);
				heroEquipInfoList.Add(tempObj);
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
		writer.writeLong(rolekey);
		writer.writeUTF(roleName);
		heroDetailed.Write(writer);
		{
			int size = heroEquipInfoList.Count;
			writer.writeInt(size);
			for (int i = 0; i < size; i++)
			{
				heroEquipInfoList[i].Write(writer);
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
