/*
 * Wraps a feedback int and one nested ClubHeroInspireInfo, which encodes itself in place, followed
 * by the optional byte trailer.
 */
using UnityEngine;


public class GC_Club_Battle_Inspire_Msg
{
	public int feedback;
	
	public ClubHeroInspireInfo clubHeroInspireInfo = new ClubHeroInspireInfo();
	
	public short optionalSize;
	public byte[] optionalData ;

	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		// The nested record fills the instance made by the field initializer and must consume
		// exactly its own bytes before the trailer length.
		clubHeroInspireInfo.Read(reader);
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
		
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(feedback);
		clubHeroInspireInfo.Write(writer);
		// Only a nonzero optionalSize that matches the array's length sends bytes. Otherwise a
		// zero length is written.
		if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize )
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
