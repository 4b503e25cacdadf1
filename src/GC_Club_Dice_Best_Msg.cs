/// <summary>
/// Serializes feedback, a roleName string and an imageCount int, then the optional trailer, in the
/// same order for Read and Write.
/// </summary>
public class GC_Club_Dice_Best_Msg
{
	public int feedback ;
	public string roleName ;
	public int imageCount ;

	//---------------
	public short optionalSize ;
	public byte[] optionalData ;

	//---------------
	public void Read(MsgReader reader)
	{
		feedback = reader.readInt() ;
		
		// The string's encoding and length prefix are handled by readUTF, and it has to match
		// writeUTF on the Write side.
		roleName = reader.readUTF() ;
		
		imageCount = reader.readInt() ;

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
		
		writer.writeUTF(roleName) ;
		
		writer.writeInt(imageCount) ;

		//---------------
		if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize)
		{
			// A mismatched or missing trailer is reduced to a zero size, so no data bytes follow.
			writer.writeShort(0);
		}
		else
		{
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}
