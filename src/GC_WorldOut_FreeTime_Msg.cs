/**
	获取冒险免费次数返回
*/
public class GC_WorldOut_FreeTime_Msg
{
	public int freeTime;	//剩余次数
	
	
	public short optionalSize;
	public byte[] optionalData;
	
	public GC_WorldOut_FreeTime_Msg()
	{}
	
	/// <summary>
	/// The message body is a single int; the trailer's short length comes right after it.
	/// </summary>
	public void Read(MsgReader reader)
	{
		freeTime = reader.readInt();
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}
	
	public void Write(MsgWriter writer)
	{
		writer.writeInt(freeTime);
		// Any mismatch between optionalSize and the array, or a null array, reduces the trailer to
		// a zero length.
		if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize)
		{
			writer.writeShort(0);
		}
		else
		{
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}
