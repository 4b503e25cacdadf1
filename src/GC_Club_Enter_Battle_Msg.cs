/// <summary>
/// Serializes feedback, a list of ClubCastleInfo entries with a count prefix, and the optional
/// trailer. Read rebuilds each castle entry by calling its own Read in turn, mirroring the Write
/// loop.
/// </summary>
public class GC_Club_Enter_Battle_Msg
{
	public int feedback ;
	public System.Collections.Generic.List<ClubCastleInfo> clubCastleInfoList = new System.Collections.Generic.List<ClubCastleInfo>() ;

	//---------------
	public short optionalSize ;
	public byte[] optionalData ;

	//---------------
	public void Read(MsgReader reader)
	{
		feedback = reader.readInt() ;
		
		// A count of zero leaves the list as it was and goes straight on to the trailer size.
		int clubCastleInfoListCount = reader.readInt() ;

		for( int _clubCastleInfoListIndex = 0 ; _clubCastleInfoListIndex < clubCastleInfoListCount ; _clubCastleInfoListIndex++ )
		{
			ClubCastleInfo _clubCastleInfo = new ClubCastleInfo() ;
			_clubCastleInfo.Read(reader);

			// Each new entry is appended to the list created with the instance, and the list is
			// not cleared between reads.
			clubCastleInfoList.Add(_clubCastleInfo) ;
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
		
		// The number of entries written is the list's Count at this moment, which Read later uses
		// as its loop bound.
		int clubCastleInfoListCount = clubCastleInfoList.Count ;
		writer.writeInt(clubCastleInfoListCount) ;

		for( int _clubCastleInfoListIndex = 0 ; _clubCastleInfoListIndex < clubCastleInfoListCount ; _clubCastleInfoListIndex++ )
		{
			ClubCastleInfo _clubCastleInfo = clubCastleInfoList[_clubCastleInfoListIndex]; 
			_clubCastleInfo.Write(writer);
		}

		//---------------
		if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize)
		{
			// Zero is sent when optionalSize is zero, optionalData is null or the lengths differ.
			writer.writeShort(0);
		}
		else
		{
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}
