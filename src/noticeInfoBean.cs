// 公告信息Bean
public class NoticeInfoBean
{
	// 公告
	public string affiche;
	
	/// <summary>
	/// Second UTF string on the wire, read right after affiche.
	/// </summary>
	public string notice;
	
	// 额外索引数据长度
	public short optionalSize;
	
	// 额外索引数据
	public byte[] optionalData;
	
	public NoticeInfoBean()
	{
	}
	
	/// <summary>
	/// Reads both strings with readUTF before the optional length, matching the order of the two
	/// writeUTF calls.
	/// </summary>
	public void Read(MsgReader reader)
	{
		this.affiche = reader.readUTF();
		this.notice = reader.readUTF();
		this.optionalSize = reader.readShort();
		if (this.optionalSize > 0)
		{
			this.optionalData = reader.readBytes((int)this.optionalSize);
		}
	}
	
	public void Write(MsgWriter writer)
	{
		writer.writeUTF(this.affiche);
		writer.writeUTF(this.notice);
		// Writes 0 unless optionalData is non-null and exactly optionalSize long.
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
