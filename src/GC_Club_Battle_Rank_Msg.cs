/// <summary>
/// Reads and writes a message made of an int feedback value, a count-prefixed list of
/// ClubBattleRankInfo entries and an optional byte trailer. Read and Write walk the fields in the
/// same order, so bytes from Write are taken apart by Read field for field. Each list entry reads
/// and writes its own body through its Read and Write.
/// </summary>
public class GC_Club_Battle_Rank_Msg
{
	public int feedback ;
	public System.Collections.Generic.List<ClubBattleRankInfo> clubBattleRankInfoList = new System.Collections.Generic.List<ClubBattleRankInfo>() ;

	//---------------
	public short optionalSize ;
	public byte[] optionalData ;

	//---------------
	public void Read(MsgReader reader)
	{
		feedback = reader.readInt() ;
		
		// The count tells how many entry bodies follow. For zero or a negative count the loop does
		// not run and the list is left as it was.
		int clubBattleRankInfoListCount = reader.readInt() ;

		for( int _clubBattleRankInfoListIndex = 0 ; _clubBattleRankInfoListIndex < clubBattleRankInfoListCount ; _clubBattleRankInfoListIndex++ )
		{
			ClubBattleRankInfo _clubBattleRankInfo = new ClubBattleRankInfo() ;
			_clubBattleRankInfo.Read(reader);

			// Entries are appended and the list is never cleared, so calling Read twice on one
			// instance keeps the entries from the first call.
			clubBattleRankInfoList.Add(_clubBattleRankInfo) ;
		}

		//---------------
		optionalSize = reader.readShort() ;
		// Only a positive size reads bytes. For zero or a negative size nothing more is read and
		// optionalData keeps whatever it held before.
		if( optionalSize > 0 )
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	//---------------
	public void Write(MsgWriter writer)
	{
		writer.writeInt(feedback) ;
		
		int clubBattleRankInfoListCount = clubBattleRankInfoList.Count ;
		writer.writeInt(clubBattleRankInfoListCount) ;

		for( int _clubBattleRankInfoListIndex = 0 ; _clubBattleRankInfoListIndex < clubBattleRankInfoListCount ; _clubBattleRankInfoListIndex++ )
		{
			ClubBattleRankInfo _clubBattleRankInfo = clubBattleRankInfoList[_clubBattleRankInfoListIndex]; 
			_clubBattleRankInfo.Write(writer);
		}

		//---------------
		if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize)
		{
			// Zero is written when the size is zero or does not match the array, for example size
			// 4 with a 3-byte array, so the size always agrees with the bytes that follow.
			writer.writeShort(0);
		}
		else
		{
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}
