/// <summary>
/// Serializes feedback and three level ints (openLevel, activeLevel, selectLevel), then the
/// optional trailer, in one fixed order for Read and Write.
/// </summary>
public class GC_Club_Level_Info_Msg
{
	public int feedback ;
	public int openLevel ;
	public int activeLevel ;
	public int selectLevel ;

	//---------------
	public short optionalSize ;
	public byte[] optionalData ;

	//---------------
	public void Read(MsgReader reader)
	{
		// All fields are untagged ints, so Read depends on this exact order to give each level its
		// own value.
		feedback = reader.readInt() ;
		
		openLevel = reader.readInt() ;
		
		activeLevel = reader.readInt() ;
		
		selectLevel = reader.readInt() ;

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
		
		writer.writeInt(openLevel) ;
		
		writer.writeInt(activeLevel) ;
		
		writer.writeInt(selectLevel) ;

		//---------------
		if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize)
		{
			// Zero is written in place of a trailer that is absent or whose size does not match.
			writer.writeShort(0);
		}
		else
		{
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}
