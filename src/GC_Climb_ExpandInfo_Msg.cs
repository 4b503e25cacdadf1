/*
 * Encodes six ints in a fixed order, feedback, hiddenpassstatus, hiddenpass, hiddenPassFightForce,
 * preciousstatus and precious, then the optional byte trailer.
 */
using UnityEngine;


public class GC_Climb_ExpandInfo_Msg
{
	public int feedback;
	
	public int hiddenpassstatus;
	
	public int hiddenpass;
	
	public int hiddenPassFightForce;
	
	public int preciousstatus;
	
	public int precious;
	
	public short optionalSize;
	public byte[] optionalData ;

	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		// These five ints have no separators in the stream, so reordering either method's calls
		// would silently swap values rather than fail.
		hiddenpassstatus = reader.readInt();
		hiddenpass = reader.readInt();
		hiddenPassFightForce = reader.readInt();
		preciousstatus = reader.readInt();
		precious = reader.readInt();
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
		
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(feedback);
		writer.writeInt(hiddenpassstatus);
		writer.writeInt(hiddenpass);
		writer.writeInt(hiddenPassFightForce);
		writer.writeInt(preciousstatus);
		writer.writeInt(precious);
		// With optionalSize 0, or a null or wrongly sized array, only a zero short is written.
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
