/*
 * Writes clubId, castleId, a count-prefixed HeroXYInfo list and the optional byte block. Read
 * walks them in that order and hands each entry to HeroXYInfo.
 */
using System.Collections.Generic;

public class CG_Club_Battle_Pvp_HeroIn_Msg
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
			int listSize = reader.readInt();
			// Each pass reads one entry from the shared stream, and entries are added after any
			// already in HeroXYInfoList.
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
			// The written count is the list's own Count, which keeps the prefix and the entries in
			// step.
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
