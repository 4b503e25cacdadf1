/*
 * Encodes feedback as an int, chargeFeeTime as a long and then the optional trailer. The long must
 * stay a long on both sides for the later bytes to line up.
 */
using UnityEngine;


public class GC_ChargeFee_Time_Msg
{
	public int feedback;
	
	public long chargeFeeTime;
	
	public short optionalSize;
	public byte[] optionalData ;

	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		chargeFeeTime = reader.readLong();
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
		
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(feedback);
		writer.writeLong(chargeFeeTime);
		// Size, array presence and array length must all agree before the bytes are sent.
		// Otherwise a zero length is written.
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
