/*
 * Consists of a feedback int and the optional trailer: a short length that is followed by bytes
 * only when positive.
 */
using UnityEngine;


public class GC_Cancle_ViceLead_Msg
{
	public int feedback;
	
	public short optionalSize;
	public byte[] optionalData ;

	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
		
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(feedback);
		// The length is written as zero whenever optionalSize, optionalData or their agreement
		// fails, so no mismatched trailer is sent.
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
