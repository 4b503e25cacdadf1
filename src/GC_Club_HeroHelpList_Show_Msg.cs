/// <summary>
/// Serializes feedback, a count-prefixed list of ClubHeroHelpInfo entries and the optional trailer.
/// Read creates a fresh ClubHeroHelpInfo for each counted entry and lets it read itself, in the
/// same order Write emits them.
/// </summary>
public class GC_Club_HeroHelpList_Show_Msg
{
	public int feedback ;
	public System.Collections.Generic.List<ClubHeroHelpInfo> clubHeroHelpInfoList = new System.Collections.Generic.List<ClubHeroHelpInfo>() ;

	//---------------
	public short optionalSize ;
	public byte[] optionalData ;

	//---------------
	public void Read(MsgReader reader)
	{
		feedback = reader.readInt() ;
		
		// This count bounds the loop, and a count that disagrees with the bodies throws off the
		// trailer size read afterwards.
		int clubHeroHelpInfoListCount = reader.readInt() ;

		for( int _clubHeroHelpInfoListIndex = 0 ; _clubHeroHelpInfoListIndex < clubHeroHelpInfoListCount ; _clubHeroHelpInfoListIndex++ )
		{
			ClubHeroHelpInfo _clubHeroHelpInfo = new ClubHeroHelpInfo() ;
			_clubHeroHelpInfo.Read(reader);

			// New entries go after any already in the list, because the list is not cleared.
			clubHeroHelpInfoList.Add(_clubHeroHelpInfo) ;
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
		
		// The count is captured before the loop, so the value on the wire equals the number of
		// bodies written.
		int clubHeroHelpInfoListCount = clubHeroHelpInfoList.Count ;
		writer.writeInt(clubHeroHelpInfoListCount) ;

		for( int _clubHeroHelpInfoListIndex = 0 ; _clubHeroHelpInfoListIndex < clubHeroHelpInfoListCount ; _clubHeroHelpInfoListIndex++ )
		{
			ClubHeroHelpInfo _clubHeroHelpInfo = clubHeroHelpInfoList[_clubHeroHelpInfoListIndex]; 
			_clubHeroHelpInfo.Write(writer);
		}

		//---------------
		if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize)
		{
			// A missing or wrongly sized trailer is written as a zero size with no bytes.
			writer.writeShort(0);
		}
		else
		{
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}
