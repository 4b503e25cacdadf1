/// <summary>
/// Serializes feedback, a short page number, a count-prefixed list of ClubInfoBean entries and the
/// optional trailer. Read takes page before the count, as Write emits it, and then reads each bean
/// through its own Read.
/// </summary>
public class GC_Club_List_Info_Msg
{
	public int feedback ;
	public short page ;
	public System.Collections.Generic.List<ClubInfoBean> clubList = new System.Collections.Generic.List<ClubInfoBean>() ;

	//---------------
	public short optionalSize ;
	public byte[] optionalData ;

	//---------------
	public void Read(MsgReader reader)
	{
		feedback = reader.readInt() ;
		
		// Page is a short, so it has to be read with readShort here, matching the writeShort in
		// Write.
		page = reader.readShort() ;
		
		// The count comes after the page and bounds how many bean bodies are read.
		int clubListCount = reader.readInt() ;

		for( int _clubListIndex = 0 ; _clubListIndex < clubListCount ; _clubListIndex++ )
		{
			ClubInfoBean _clubInfoBean = new ClubInfoBean() ;
			_clubInfoBean.Read(reader);

			// Beans are appended, and earlier contents of the list stay in place.
			clubList.Add(_clubInfoBean) ;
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
		
		writer.writeShort(page) ;
		
		int clubListCount = clubList.Count ;
		writer.writeInt(clubListCount) ;

		for( int _clubListIndex = 0 ; _clubListIndex < clubListCount ; _clubListIndex++ )
		{
			ClubInfoBean _clubInfoBean = clubList[_clubListIndex]; 
			_clubInfoBean.Write(writer);
		}

		//---------------
		if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize)
		{
			// The trailer is sent only when optionalSize is nonzero and equals the array length.
			writer.writeShort(0);
		}
		else
		{
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}
