/// <summary>
/// Serializes feedback and three int counters, changeShakeTimes, payChangeShakeTimes and
/// imageCount, followed by the optional trailer. Read restores the ints in exactly the order Write
/// emitted them.
/// </summary>
public class GC_Club_Change_Dice_Msg
{
	public int feedback ;
	public int changeShakeTimes ;
	public int payChangeShakeTimes ;
	public int imageCount ;

	//---------------
	public short optionalSize ;
	public byte[] optionalData ;

	//---------------
	public void Read(MsgReader reader)
	{
		// Swapping any two of these reads would give each counter the value of another field
		// without any error, because all four are ints.
		feedback = reader.readInt() ;
		
		changeShakeTimes = reader.readInt() ;
		
		payChangeShakeTimes = reader.readInt() ;
		
		imageCount = reader.readInt() ;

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
		
		writer.writeInt(changeShakeTimes) ;
		
		writer.writeInt(payChangeShakeTimes) ;
		
		writer.writeInt(imageCount) ;

		//---------------
		if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize)
		{
			// With optionalSize 0, or a missing or wrongly sized array, only the zero size is
			// written.
			writer.writeShort(0);
		}
		else
		{
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}
