/*
 * Serializes a feedback int and two strings, clubName then clubLordName, using the reader's and
 * writer's UTF methods, followed by the optional trailer.
 */
using UnityEngine;


public class GC_Club_Battle_FirstKill_Msg
{
	public int feedback;
	
	public string clubName;
	
	public string clubLordName;
	
	public short optionalSize;
	public byte[] optionalData ;

	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		// Both strings use the same encoding and are read in order, so swapping the two calls
		// would swap the values.
		clubName = reader.readUTF();
		clubLordName = reader.readUTF();
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
		
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(feedback);
		writer.writeUTF(clubName);
		writer.writeUTF(clubLordName);
		// A zero length goes out unless optionalSize is nonzero and matches the array's length.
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
