/*
 * Encodes feedback, gameStatus and imageCount, three ints in that order, followed by the optional
 * short-prefixed byte trailer.
 */
using UnityEngine;


public class GC_Club_Accounts_Dice_Msg
{
	public int feedback;
	
	public int gameStatus;
	
	public int imageCount;
	
	public short optionalSize;
	public byte[] optionalData ;

	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		gameStatus = reader.readInt();
		imageCount = reader.readInt();
		// A positive length makes Read take that many bytes. Zero or a negative length skips them.
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
		
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(feedback);
		writer.writeInt(gameStatus);
		writer.writeInt(imageCount);
		// Size and array must agree, or a zero length is written.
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
