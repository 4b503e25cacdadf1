/*
 * Serializes a count-prefixed list of ChargeNoInfo entries, each handling its own fields, then the
 * optional byte block.
 */
using System.Collections.Generic;

public class CG_Check_Charge_Status_Msg
{
	public List< ChargeNoInfo > chargeNoInfoList = new List< ChargeNoInfo >();
	public short optionalSize;
	public byte[] optionalData;

	
	public void Read(MsgReader reader)
	{
		{
			int listSize = reader.readInt();
			// A zero or negative count adds nothing. Entries are appended, so a reused instance
			// keeps its earlier ones.
			for (int i = 0; i < listSize; i++ )
			{
				ChargeNoInfo target = new ChargeNoInfo();
                target.Read(reader);
				chargeNoInfoList.Add(target);
			}
		}
		optionalSize = reader.readShort();
		if (optionalSize > 0) {
			optionalData = reader.readBytes (optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		{
			// The count comes from the list, so it always matches the entries written next.
			int listSize = chargeNoInfoList.Count;
			writer.writeInt(listSize);
			for(int i = 0; i < listSize; i++)
			{
          	  chargeNoInfoList[i].Write(writer);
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
