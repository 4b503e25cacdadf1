/// <summary>
/// Serializes feedback followed by five int fields (gameStatus, gameTimes, changeShakeTimes,
/// payChangeShakeTimes, imageCount), then the optional trailer. Read and Write handle the ints in
/// the same order.
/// </summary>
public class GC_Club_Enter_Dice_Msg
{
	public int feedback ;
	public int gameStatus ;
	public int gameTimes ;
	public int changeShakeTimes ;
	public int payChangeShakeTimes ;
	public int imageCount ;

	//---------------
	public short optionalSize ;
	public byte[] optionalData ;

	//---------------
	public void Read(MsgReader reader)
	{
		// These ints carry no tags, so any change to their order or number has to be made in Read
		// and Write together.
		feedback = reader.readInt() ;
		
		gameStatus = reader.readInt() ;
		
		gameTimes = reader.readInt() ;
		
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
		
		writer.writeInt(gameStatus) ;
		
		writer.writeInt(gameTimes) ;
		
		writer.writeInt(changeShakeTimes) ;
		
		writer.writeInt(payChangeShakeTimes) ;
		
		writer.writeInt(imageCount) ;

		//---------------
		if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize)
		{
			// Any trailer whose length does not equal optionalSize is replaced by a lone zero
			// size.
			writer.writeShort(0);
		}
		else
		{
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}
