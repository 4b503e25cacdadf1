/*
 * Serializes one log record: a long time value, a template id, and an int-counted list of UTF
 * strings, followed by a short-length optional byte block. Read and Write walk the fields in the
 * same order, so the reader on the other side sees the values in the order Write sends them.
 * Strings are encoded individually through readUTF and writeUTF rather than as one block.
 */
using System.Collections.Generic;

// 日志信息Bean
public class LogInfoBean
{
	// 日志时间
	public long logTime;
	
	// 模板Id
	public int modelId;
	
	// 参数列表
	public List<string> parameterList = new List<string>();
	
	// 额外索引数据长度
	public short optionalSize;
	
	// 额外索引数据
	public byte[] optionalData;
	
	public LogInfoBean()
	{
	}
	
	public void Read(MsgReader reader)
	{
		this.logTime = reader.readLong();
		this.modelId = reader.readInt();
		// Each parameter is its own UTF string; a count of 0 adds nothing and Read moves directly
		// to the optional length.
		int parameterListSize = reader.readInt();
		for (int parameterListIndex = 0; parameterListIndex < parameterListSize; parameterListIndex++)
		{
			string parameter = reader.readUTF();
			// Appends to parameterList without clearing it first, so entries from earlier reads on
			// the same instance stay in front.
			this.parameterList.Add(parameter);
		}
		this.optionalSize = reader.readShort();
		if (this.optionalSize > 0)
		{
			this.optionalData = reader.readBytes((int)this.optionalSize);
		}
	}
	
	public void Write(MsgWriter writer)
	{
		writer.writeLong(this.logTime);
		writer.writeInt(this.modelId);
		// The count written is taken from the list at this moment, so it always equals the number
		// of strings that follow.
		int parameterListSize = this.parameterList.Count;
		writer.writeInt(parameterListSize);
		for (int parameterListIndex = 0; parameterListIndex < parameterListSize; parameterListIndex++)
		{
			writer.writeUTF(this.parameterList[parameterListIndex]);
		}
		if (this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize)
		{
			writer.writeShort(0);
		}
		else
		{
			writer.writeShort(this.optionalSize);
			writer.writeBytes(this.optionalData);
		}
	}
}
