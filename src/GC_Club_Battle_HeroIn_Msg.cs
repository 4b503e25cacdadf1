/*
 * Encodes feedback, castleId and clubWaveType, three ints in fixed order, then the optional
 * short-prefixed trailer.
 */
using UnityEngine;


public class GC_Club_Battle_HeroIn_Msg
{
	public int feedback;
	
	public int castleId;
	
	public int clubWaveType;
	
	public short optionalSize;
	public byte[] optionalData ;

	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		castleId = reader.readInt();
		clubWaveType = reader.readInt();
		// optionalData is filled only for a positive length. Otherwise it is left unchanged.
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
		
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(feedback);
		writer.writeInt(castleId);
		writer.writeInt(clubWaveType);
		// The zero-length fallback covers a zero size, a null array and a length mismatch alike.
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
