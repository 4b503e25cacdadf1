/// <summary>
/// Serializes feedback, a castleId int and a single challenge byte, then the optional trailer. Read
/// and Write keep the same field order.
/// </summary>
public class GC_Club_BuyChallenge_Info_Msg
{
	public int feedback ;
	public int castleId ;
	public byte challenge ;

	//---------------
	public short optionalSize ;
	public byte[] optionalData ;

	//---------------
	public void Read(MsgReader reader)
	{
		feedback = reader.readInt() ;
		
		castleId = reader.readInt() ;
		
		// Challenge travels as one byte, so only values 0 to 255 survive a round trip.
		challenge = reader.readByte() ;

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
		
		writer.writeInt(castleId) ;
		
		writer.writeByte(challenge) ;

		//---------------
		if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize)
		{
			// A size that disagrees with the array length is not sent; zero goes out instead, with
			// no data bytes.
			writer.writeShort(0);
		}
		else
		{
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}
