/// <summary>
/// Serializes feedback and one nested ClubHeroHelpInfo, then the optional trailer. The nested
/// object reads and writes its own fields between the feedback and the trailer.
/// </summary>
public class GC_Club_Help_Hero_Msg
{
	public int feedback ;
	/// <summary>
	/// The nested object is created together with the message, so Read fills it in place and Write
	/// never finds it null unless it is reassigned.
	/// </summary>
	public ClubHeroHelpInfo clubHeroHelpInfo = new ClubHeroHelpInfo() ;

	//---------------
	public short optionalSize ;
	public byte[] optionalData ;

	//---------------
	public void Read(MsgReader reader)
	{
		feedback = reader.readInt() ;
		
		clubHeroHelpInfo.Read(reader);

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
		
		clubHeroHelpInfo.Write(writer);

		//---------------
		if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize)
		{
			// A zero size is written when optionalData is missing or its length disagrees with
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
