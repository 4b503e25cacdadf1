/*
 * Holds one role's hero placement record for the club and copies it to and from a message stream.
 * Read fills the scalar fields in a fixed order, hands the same reader to the nested hero
 * attribute object and to one equipment entry per counted item, then reads a size-prefixed
 * trailing byte block. Write emits the same sequence, so both methods must change together or the
 * two ends of the stream fall out of step.
 */
using System.Collections.Generic;
using UnityEngine;


//职业联盟英雄布阵信息

public class ClubHeroHelpInfoBase
{
    public long rolekey;
    public string roleName;
    public int castleId;
    //是否英雄是否完整
    public int isComplete;
    //英雄属性
    public HeroAttributeBean heroDetailed = new HeroAttributeBean();
    //英雄装备属性信息
    public List<HeroEquipInfo> heroEquipInfoList = new List<HeroEquipInfo>();
    public short optionalSize;
    public byte[] optionalData;

    public ClubHeroHelpInfoBase()
    {

    }

    public void Read(MsgReader reader)
    {
        rolekey = reader.readLong();
        roleName = reader.readUTF();
        castleId = reader.readInt();
        isComplete = reader.readInt();
        heroDetailed.Read(reader);
		// The count comes first on the stream; a zero or negative count reads no entries, and new
		// entries are appended to whatever the list already holds rather than replacing it.
		int heroEquipInfoListLength = reader.readInt();
		for(int i = 0; i < heroEquipInfoListLength; i++)
		{
			HeroEquipInfo vHeroEquipInfo = new HeroEquipInfo();
			vHeroEquipInfo.Read(reader);
			heroEquipInfoList.Add(vHeroEquipInfo);
		}
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }
        
    }

    public void Write (MsgWriter writer)
    {
        writer.writeLong(rolekey);
        writer.writeUTF(roleName);
        writer.writeInt(castleId);
        writer.writeInt(isComplete);
        heroDetailed.Write(writer);
		int heroEquipInfoListLength = heroEquipInfoList.Count;
		writer.writeInt(heroEquipInfoListLength);
		for(int i = 0; i < heroEquipInfoListLength; i++)
		{
			heroEquipInfoList[i].Write(writer);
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
