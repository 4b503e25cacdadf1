/*
 * Moves feedback and a count-prefixed list of ChargeStateInfo records, then the optional trailer,
 * to and from the stream. The record count is written from the list and read back before the
 * records.
 */
using UnityEngine;
using System.Collections.Generic;


public class GC_Check_Charge_Status_Msg
{
	public int feedback;
	
	public List<ChargeStateInfo> chargeNoStateInfoList = new List<ChargeStateInfo>();
	
	public short optionalSize;
	public byte[] optionalData ;

	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		{
			// Reading appends one freshly built record per counted entry. Reusing an instance
			// therefore grows the list.
			int size = reader.readInt();
			for (int i = 0; i < size; i++)
			{
				ChargeStateInfo obj = new ChargeStateInfo();
				obj.Read(reader);
				chargeNoStateInfoList.Add(obj);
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
			int size = chargeNoStateInfoList.Count;
			writer.writeInt(size);
			for (int i = 0; i < size; i++)
			{
				chargeNoStateInfoList[i].Write(writer);
			}
		}
		// Sends a zero length unless optionalSize is nonzero and matches the array's length, which
		// keeps the receiver's trailer read consistent.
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
