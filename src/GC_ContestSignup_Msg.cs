/// <summary>
/// Holds only an int feedback plus the optional size-prefixed byte trailer, read in the order
/// written.
/// </summary>
public class GC_ContestSignup_Msg
{
	public int feedback ;

	//---------------
	public short optionalSize ;
	public byte[] optionalData ;

	//---------------
	public void Read(MsgReader reader)
	{
		feedback = reader.readInt() ;

		//---------------
		optionalSize = reader.readShort() ;
		// Bytes are read only for a positive size; otherwise optionalData keeps its previous
		// value.
		if( optionalSize > 0 )
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	//---------------
	public void Write(MsgWriter writer)
	{
		writer.writeInt(feedback) ;

		//---------------
		if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize)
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
