/*
 * Encodes a reward reply as feedback, gold, hurt and lastkill, then the optional short-length byte
 * trailer. Write emits the fields in the exact order Read consumes them.
 */
using UnityEngine;


public class GC_Boss_battle_reward_Msg
{
	public int feedback;
	
	public int gold;
	
	public long hurt;
	
	public int lastkill;
	
	public short optionalSize;
	public byte[] optionalData ;

	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		gold = reader.readInt();
		// hurt alone uses readLong, so Write must use writeLong here to keep the two sides
		// aligned.
		hurt = reader.readLong();
		lastkill = reader.readInt();
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
		
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(feedback);
		writer.writeInt(gold);
		writer.writeLong(hurt);
		writer.writeInt(lastkill);
		// For example, optionalSize 4 with a 3-byte array writes just a zero short and no bytes.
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
