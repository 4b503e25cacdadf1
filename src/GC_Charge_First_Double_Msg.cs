/*
 * Serializes feedback and a count-prefixed list of ChargeFirstDoubleInfo records, then the
 * optional byte trailer. Each record reads and writes itself between the count and the trailer.
 */
using UnityEngine;
using System.Collections.Generic;


public class GC_Charge_First_Double_Msg
{
	public int feedback;
	
	public List<ChargeFirstDoubleInfo> chargeFirstDoubleList = new List<ChargeFirstDoubleInfo>();
	
	public short optionalSize;
	public byte[] optionalData ;

	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		{
			// Read trusts the count from the stream and builds one record per step. New records
			// are appended after any already present.
			int size = reader.readInt();
			for (int i = 0; i < size; i++)
			{
				ChargeFirstDoubleInfo obj = new ChargeFirstDoubleInfo();
				obj.Read(reader);
				chargeFirstDoubleList.Add(obj);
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
			// For example, two records write an int 2 and then each record's own bytes, and Read
			// rebuilds two.
			int size = chargeFirstDoubleList.Count;
			writer.writeInt(size);
			for (int i = 0; i < size; i++)
			{
				chargeFirstDoubleList[i].Write(writer);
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
