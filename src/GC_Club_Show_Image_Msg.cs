/// <summary>
/// Serializes feedback, a count-prefixed list of ClubDiceRoleBean entries and the optional trailer.
/// Read builds one bean per counted entry and lets it read itself, and Write emits the count and
/// then the beans in list order.
/// </summary>
public class GC_Club_Show_Image_Msg
{
	public int feedback ;
	public System.Collections.Generic.List<ClubDiceRoleBean> clubDiceRoleList = new System.Collections.Generic.List<ClubDiceRoleBean>() ;

	//---------------
	public short optionalSize ;
	public byte[] optionalData ;

	//---------------
	public void Read(MsgReader reader)
	{
		feedback = reader.readInt() ;
		
		// Zero or a negative count reads no beans and continues with the trailer size.
		int clubDiceRoleListCount = reader.readInt() ;

		for( int _clubDiceRoleListIndex = 0 ; _clubDiceRoleListIndex < clubDiceRoleListCount ; _clubDiceRoleListIndex++ )
		{
			ClubDiceRoleBean _clubDiceRoleBean = new ClubDiceRoleBean() ;
			_clubDiceRoleBean.Read(reader);

			// Beans are appended, so a second Read on the same instance keeps the first call's
			// beans.
			clubDiceRoleList.Add(_clubDiceRoleBean) ;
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
		
		// Captured once so the count on the wire matches the loop's number of writes.
		int clubDiceRoleListCount = clubDiceRoleList.Count ;
		writer.writeInt(clubDiceRoleListCount) ;

		for( int _clubDiceRoleListIndex = 0 ; _clubDiceRoleListIndex < clubDiceRoleListCount ; _clubDiceRoleListIndex++ )
		{
			ClubDiceRoleBean _clubDiceRoleBean = clubDiceRoleList[_clubDiceRoleListIndex]; 
			_clubDiceRoleBean.Write(writer);
		}

		//---------------
		if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize)
		{
			// The trailer is written as just a zero size unless optionalSize is nonzero and equals
			// optionalData.Length.
			writer.writeShort(0);
		}
		else
		{
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}
