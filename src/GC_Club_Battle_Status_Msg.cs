/// <summary>
/// Serializes an int feedback and an int status, then the optional trailer, with Read taking the
/// fields in the same order Write emits them.
/// </summary>
public class GC_Club_Battle_Status_Msg
{
	public int feedback ;
	public int status ;

	//---------------
	public short optionalSize ;
	public byte[] optionalData ;

	//---------------
	public void Read(MsgReader reader)
	{
		feedback = reader.readInt() ;
		
		status = reader.readInt() ;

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
		
		writer.writeInt(status) ;

		//---------------
		if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize)
		{
			// Sending 0 here drops optionalData entirely, so Read on the other end stops after the
			// size and reads no bytes.
			writer.writeShort(0);
		}
		else
		{
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}
