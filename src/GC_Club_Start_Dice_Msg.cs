/// <summary>
/// Serializes feedback and three ints (gameStatus, gameTimes, imageCount), then the optional
/// trailer, with Read and Write sharing the same order.
/// </summary>
public class GC_Club_Start_Dice_Msg
{
	public int feedback ;
	public int gameStatus ;
	public int gameTimes ;
	public int imageCount ;

	//---------------
	public short optionalSize ;
	public byte[] optionalData ;

	//---------------
	public void Read(MsgReader reader)
	{
		// The ints carry no tags, so this order has to stay the same as in Write for each field to
		// get its own value.
		feedback = reader.readInt() ;
		
		gameStatus = reader.readInt() ;
		
		gameTimes = reader.readInt() ;
		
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
		
		writer.writeInt(gameStatus) ;
		
		writer.writeInt(gameTimes) ;
		
		writer.writeInt(imageCount) ;

		//---------------
		if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize)
		{
			// Only a nonzero size matching optionalData's length sends the bytes; otherwise 0 is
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
