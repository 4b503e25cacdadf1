/*
 * Moves a feedback int and a count-prefixed list of ClubHurtBean records, then the optional
 * trailer, between the object and the stream.
 */
using UnityEngine;
using System.Collections.Generic;


public class GC_CLUB_HURT_RANK_DATA_Msg
{
	public int feedback;
	
	public List<ClubHurtBean> clubHurList = new List<ClubHurtBean>();
	
	public short optionalSize;
	public byte[] optionalData ;

	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		{
			// Each record is created fresh and fills itself from the reader. The list order
			// matches the stream order, and reads append to whatever the list already holds.
			int size = reader.readInt();
			for (int i = 0; i < size; i++)
			{
				ClubHurtBean obj = new ClubHurtBean();
				obj.Read(reader);
				clubHurList.Add(obj);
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
		{
			// An empty list still writes a zero count, which the reader needs before it can find
			// the trailer length.
			int size = clubHurList.Count;
			writer.writeInt(size);
			for (int i = 0; i < size; i++)
			{
				clubHurList[i].Write(writer);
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
