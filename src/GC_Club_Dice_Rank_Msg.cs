/// <summary>
/// Reads and writes feedback, a count-prefixed list of ClubDiceRankBean entries and the optional
/// trailer. The count is written first and then each bean serializes itself, so Read knows how many
/// bean bodies to take before it reaches the trailer size.
/// </summary>
public class GC_Club_Dice_Rank_Msg
{
	public int feedback ;
	public System.Collections.Generic.List<ClubDiceRankBean> clubDiceRankList = new System.Collections.Generic.List<ClubDiceRankBean>() ;

	//---------------
	public short optionalSize ;
	public byte[] optionalData ;

	//---------------
	public void Read(MsgReader reader)
	{
		feedback = reader.readInt() ;
		
		// If the count is wrong, every read after the loop is misaligned, including the trailer
		// size.
		int clubDiceRankListCount = reader.readInt() ;

		for( int _clubDiceRankListIndex = 0 ; _clubDiceRankListIndex < clubDiceRankListCount ; _clubDiceRankListIndex++ )
		{
			ClubDiceRankBean _clubDiceRankBean = new ClubDiceRankBean() ;
			_clubDiceRankBean.Read(reader);

			// Beans are added after any already in the list, because Read does not clear it first.
			clubDiceRankList.Add(_clubDiceRankBean) ;
		}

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
		
		// The count is taken once here, so it matches the number of bodies the loop writes; three
		// beans give count 3 followed by three bodies.
		int clubDiceRankListCount = clubDiceRankList.Count ;
		writer.writeInt(clubDiceRankListCount) ;

		for( int _clubDiceRankListIndex = 0 ; _clubDiceRankListIndex < clubDiceRankListCount ; _clubDiceRankListIndex++ )
		{
			ClubDiceRankBean _clubDiceRankBean = clubDiceRankList[_clubDiceRankListIndex]; 
			_clubDiceRankBean.Write(writer);
		}

		//---------------
		if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize)
		{
			// Write sends no trailer bytes unless the size is nonzero and matches the array
			// length.
			writer.writeShort(0);
		}
		else
		{
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}
