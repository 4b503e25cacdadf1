/*
 * Moves feedback and steps ints, a count-prefixed list of Pass records and the optional trailer to
 * and from the stream. Each Pass encodes itself between the count and the trailer.
 */
using UnityEngine;
using System.Collections.Generic;


public class GC_Climb_StepsInfo_Msg
{
	public int feedback;
	
	public int steps;
	
	public List<Pass> passRoleList = new List<Pass>();
	
	public short optionalSize;
	public byte[] optionalData ;

	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		steps = reader.readInt();
		{
			// One new Pass is built and filled per counted entry, and each is appended to
			// passRoleList.
			int size = reader.readInt();
			for (int i = 0; i < size; i++)
			{
				Pass obj = new Pass();
				obj.Read(reader);
				passRoleList.Add(obj);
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
		writer.writeInt(steps);
		{
			// The written count always equals passRoleList.Count. For example, an empty list
			// writes 0 and no records.
			int size = passRoleList.Count;
			writer.writeInt(size);
			for (int i = 0; i < size; i++)
			{
				passRoleList[i].Write(writer);
			}
		}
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
