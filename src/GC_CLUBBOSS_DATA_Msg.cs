/*
 * Serializes club-boss status as five ints, two longs and a list of strings, then the optional
 * byte trailer. Each field's read call has a write counterpart at the same position, so the layout
 * is fixed by that order.
 */
using UnityEngine;
using System.Collections.Generic;


public class GC_CLUBBOSS_DATA_Msg
{
	public int feedback;
	
	public int buyFreeNum;
	
	public int draeNum;
	
	public int bossId;
	
	public int bossLevel;
	
	public long bossLastHP;
	
	public long hurtTotal;
	
	public List<string> nameList = new List<string>();
	
	public short optionalSize;
	public byte[] optionalData ;

	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		buyFreeNum = reader.readInt();
		draeNum = reader.readInt();
		bossId = reader.readInt();
		bossLevel = reader.readInt();
		bossLastHP = reader.readLong();
		hurtTotal = reader.readLong();
		{
			// Names are stored as an int count followed by one readUTF string each. The UTF string
			// format itself belongs to MsgReader and MsgWriter.
			int size = reader.readInt();
			for (int i = 0; i < size; i++)
			{
				nameList.Add(reader.readUTF());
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
		writer.writeInt(buyFreeNum);
		writer.writeInt(draeNum);
		writer.writeInt(bossId);
		writer.writeInt(bossLevel);
		writer.writeLong(bossLastHP);
		writer.writeLong(hurtTotal);
		{
			// For example, the list ["a","b"] is written as int 2, then writeUTF("a"), then
			// writeUTF("b"). Read rebuilds the list in the same order.
			int size = nameList.Count;
			writer.writeInt(size);
			for (int i = 0; i < size; i++)
			{
				writer.writeUTF(nameList[i]);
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
