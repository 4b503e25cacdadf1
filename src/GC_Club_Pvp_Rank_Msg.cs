/// <summary>
/// Serializes feedback, a clubId, a castleId, a count-prefixed list of ClubBattlePvpRankInfo
/// entries and the optional trailer. Read and Write keep this order, and each list entry serializes
/// its own body between the count and the trailer.
/// </summary>
public class GC_Club_Pvp_Rank_Msg
{
	public int feedback ;
	public int clubId ;
	public int castleId ;
	public System.Collections.Generic.List<ClubBattlePvpRankInfo> clubBattleRPvpRankInfoList = new System.Collections.Generic.List<ClubBattlePvpRankInfo>() ;

	//---------------
	public short optionalSize ;
	public byte[] optionalData ;

	//---------------
	public void Read(MsgReader reader)
	{
		feedback = reader.readInt() ;
		
		// Both ids are untagged ints, so exchanging the order of clubId and castleId would swap
		// their values without any error.
		clubId = reader.readInt() ;
		
		castleId = reader.readInt() ;
		
		// The count has to match the bodies that follow, or the trailer size read after the loop
		// lands on the wrong bytes.
		int clubBattleRPvpRankInfoListCount = reader.readInt() ;

		for( int _clubBattleRPvpRankInfoListIndex = 0 ; _clubBattleRPvpRankInfoListIndex < clubBattleRPvpRankInfoListCount ; _clubBattleRPvpRankInfoListIndex++ )
		{
			ClubBattlePvpRankInfo _clubBattlePvpRankInfo = new ClubBattlePvpRankInfo() ;
			_clubBattlePvpRankInfo.Read(reader);

			// Read adds to whatever clubBattleRPvpRankInfoList already holds, because it does not
			// clear the list.
			clubBattleRPvpRankInfoList.Add(_clubBattlePvpRankInfo) ;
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
		
		writer.writeInt(clubId) ;
		
		writer.writeInt(castleId) ;
		
		// The count written is the list's current Count, for example 5 entries give 5 followed by
		// five bodies.
		int clubBattleRPvpRankInfoListCount = clubBattleRPvpRankInfoList.Count ;
		writer.writeInt(clubBattleRPvpRankInfoListCount) ;

		for( int _clubBattleRPvpRankInfoListIndex = 0 ; _clubBattleRPvpRankInfoListIndex < clubBattleRPvpRankInfoListCount ; _clubBattleRPvpRankInfoListIndex++ )
		{
			ClubBattlePvpRankInfo _clubBattlePvpRankInfo = clubBattleRPvpRankInfoList[_clubBattleRPvpRankInfoListIndex]; 
			_clubBattlePvpRankInfo.Write(writer);
		}

		//---------------
		if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize)
		{
			// A zero size replaces any trailer whose array is null or whose length does not equal
			// optionalSize.
			writer.writeShort(0);
		}
		else
		{
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}
