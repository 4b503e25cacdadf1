/// <summary>
/// Reads and writes feedback, a count-prefixed list of ClubHeroHelpChangeInfo entries and the
/// optional trailer. The count goes out first and each entry then serializes its own body, so Read
/// can take exactly that many bodies before the trailer size.
/// </summary>
public class GC_Club_Help_Hero_Update_Msg
{
	public int feedback ;
	public System.Collections.Generic.List<ClubHeroHelpChangeInfo> clubHeroHelpChangeList = new System.Collections.Generic.List<ClubHeroHelpChangeInfo>() ;

	//---------------
	public short optionalSize ;
	public byte[] optionalData ;

	//---------------
	public void Read(MsgReader reader)
	{
		feedback = reader.readInt() ;
		
		// Zero or a negative count skips the loop and goes straight on to the trailer.
		int clubHeroHelpChangeListCount = reader.readInt() ;

		for( int _clubHeroHelpChangeListIndex = 0 ; _clubHeroHelpChangeListIndex < clubHeroHelpChangeListCount ; _clubHeroHelpChangeListIndex++ )
		{
			ClubHeroHelpChangeInfo _clubHeroHelpChangeInfo = new ClubHeroHelpChangeInfo() ;
			_clubHeroHelpChangeInfo.Read(reader);

			// Read adds to the existing list and does not clear it, so reusing an instance makes
			// the list grow.
			clubHeroHelpChangeList.Add(_clubHeroHelpChangeInfo) ;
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
		
		// Two entries in the list give a count of 2 on the wire, followed by two entry bodies in
		// list order.
		int clubHeroHelpChangeListCount = clubHeroHelpChangeList.Count ;
		writer.writeInt(clubHeroHelpChangeListCount) ;

		for( int _clubHeroHelpChangeListIndex = 0 ; _clubHeroHelpChangeListIndex < clubHeroHelpChangeListCount ; _clubHeroHelpChangeListIndex++ )
		{
			ClubHeroHelpChangeInfo _clubHeroHelpChangeInfo = clubHeroHelpChangeList[_clubHeroHelpChangeListIndex]; 
			_clubHeroHelpChangeInfo.Write(writer);
		}

		//---------------
		if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize)
		{
			// Only a nonzero optionalSize that equals optionalData.Length sends the bytes;
			// otherwise just 0 is written.
			writer.writeShort(0);
		}
		else
		{
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}
