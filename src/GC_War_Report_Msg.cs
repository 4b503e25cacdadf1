/**
	错误信息报告
*/
public class GC_War_Report_Msg
{
	public int feedback;	//反馈信息
	
	public short errorLevel;	//错误等级(1顶部警告,2弹出提示框)
	
	public int waveId;	//当前波次
	
	
	public short optionalSize;
	public byte[] optionalData;
	
	public GC_War_Report_Msg()
	{}
	
	/// <summary>
	/// Reads feedback, errorLevel as a short rather than an int, waveId, then the optional trailer;
	/// Write below keeps the same order and widths.
	/// </summary>
	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		errorLevel = reader.readShort();
		waveId = reader.readInt();
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}
	
	public void Write(MsgWriter writer)
	{
		writer.writeInt(feedback);
		writer.writeShort(errorLevel);
		writer.writeInt(waveId);
		// A negative optionalSize can never equal an array length, so it is written as a plain 0
		// with no bytes.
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
