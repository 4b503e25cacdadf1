/*
 * Serializes clubId, castleId and a count-prefixed HeroXYInfo list, then the optional byte block.
 * Each list entry reads and writes its own fields in the shared stream.
 */
using System.Collections.Generic;

public class CG_Club_Battle_Pve_HeroIn_Msg
{
	public int clubId;
	public int castleId;
	public List< HeroXYInfo > HeroXYInfoList = new List< HeroXYInfo >();
	public short optionalSize;
	public byte[] optionalData;

	
	public void Read(MsgReader reader)
	{
		clubId = reader.readInt();
		castleId = reader.readInt();
		{
			// A zero or negative count adds no entries, and new entries are appended to whatever
			// the list already holds.
			int listSize = reader.readInt();
			for (int i = 0; i < listSize; i++ )
			{
				HeroXYInfo target = new HeroXYInfo();
                target.Read(reader);
				HeroXYInfoList.Add(target);
			}
		}
		optionalSize = reader.readShort();
		if (optionalSize > 0) {
			optionalData = reader.readBytes (optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(clubId);
		writer.writeInt(castleId);
		{
			// The count is taken from the list, so it matches the entries written below.
			int listSize = HeroXYInfoList.Count;
			writer.writeInt(listSize);
			for(int i = 0; i < listSize; i++)
			{
          	  HeroXYInfoList[i].Write(writer);
         	}
		}
		if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort((short)0);
		} else {
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}
