/// <summary>
/// Serializes feedback and a long rolekey, then the optional trailer, with Read matching Write's
/// field order.
/// </summary>
public class GC_Club_Help_Hero_Delete_Msg
{
	public int feedback ;
	public long rolekey ;

	//---------------
	public short optionalSize ;
	public byte[] optionalData ;

	//---------------
	public void Read(MsgReader reader)
	{
		feedback = reader.readInt() ;
		
		// The rolekey is read with readLong, matching the writeLong in Write.
		rolekey = reader.readLong() ;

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
		
		writer.writeLong(rolekey) ;

		//---------------
		if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize)
		{
			// No trailer bytes are sent unless the size is nonzero and matches the array.
			writer.writeShort(0);
		}
		else
		{
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}
