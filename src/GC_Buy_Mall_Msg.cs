/*
 * Wraps a feedback int and a nested MallInfo, which encodes itself inside the stream, between the
 * header and the optional byte trailer.
 */
using UnityEngine;


public class GC_Buy_Mall_Msg
{
	public int feedback;
	
	public MallInfo mallInfo = new MallInfo();
	
	public short optionalSize;
	public byte[] optionalData ;

	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		// The nested object reads into the instance created by the field initializer, consuming
		// exactly the bytes its own Write produces.
		mallInfo.Read(reader);
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
		
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(feedback);
		mallInfo.Write(writer);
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
