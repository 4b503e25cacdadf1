/// <summary>
/// Serializes feedback and three ints (taskId, count, isgain), then the optional trailer, in one
/// shared order.
/// </summary>
public class GC_DailyTask_Info_Msg
{
	public int feedback ;
	public int taskId ;
	public int count ;
	public int isgain ;

	//---------------
	public short optionalSize ;
	public byte[] optionalData ;

	//---------------
	public void Read(MsgReader reader)
	{
		// As plain untagged ints, these fields depend on position alone, so Read and Write have to
		// list them identically.
		feedback = reader.readInt() ;
		
		taskId = reader.readInt() ;
		
		count = reader.readInt() ;
		
		isgain = reader.readInt() ;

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
		
		writer.writeInt(taskId) ;
		
		writer.writeInt(count) ;
		
		writer.writeInt(isgain) ;

		//---------------
		if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize)
		{
			// A trailer with a missing array or a wrong length is written as zero only.
			writer.writeShort(0);
		}
		else
		{
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}
