/// <summary>
/// Serializes feedback, an integral int and a boxids string, then the optional trailer, in matching
/// order for Read and Write.
/// </summary>
public class GC_DailyTask_Integration_Msg
{
	public int feedback ;
	public int integral ;
	public string boxids ;

	//---------------
	public short optionalSize ;
	public byte[] optionalData ;

	//---------------
	public void Read(MsgReader reader)
	{
		feedback = reader.readInt() ;
		
		integral = reader.readInt() ;
		
		// The string's framing is left to readUTF, which has to match writeUTF in Write.
		boxids = reader.readUTF() ;

		//---------------
		optionalSize = reader.readShort() ;
		if( optionalSize > 0 )
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	//---------------
	public void Write(MsgWriter writer)
	{
		writer.writeInt(feedback) ;
		
		writer.writeInt(integral) ;
		
		writer.writeUTF(boxids) ;

		//---------------
		if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize)
		{
			// Zero replaces any trailer whose size and array length disagree.
			writer.writeShort(0);
		}
		else
		{
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}
