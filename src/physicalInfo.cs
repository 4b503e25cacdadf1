// 耐力信息
public class PhysicalInfo
{
	// 体力
	public int physical;
	
	// 体力改变的时间戳
	public long physicalChangeTime;
	
	// 能量
	public int energy;
	
	// 能量改变的时间戳
	public long energyChangeTime;
	
	// 免费恢复体力次数
	public int freeAddPhysicalStatus;
	
	// 额外索引数据长度
	public short optionalSize;
	
	// 额外索引数据
	public byte[] optionalData;
	
	public PhysicalInfo()
	{
	}
	
	/// <summary>
	/// Reads int and long values alternately, each amount followed by its change timestamp, then
	/// the count and the optional block.
	/// </summary>
	public void Read(MsgReader reader)
	{
		this.physical = reader.readInt();
		this.physicalChangeTime = reader.readLong();
		this.energy = reader.readInt();
		this.energyChangeTime = reader.readLong();
		this.freeAddPhysicalStatus = reader.readInt();
		this.optionalSize = reader.readShort();
		if (this.optionalSize > 0)
		{
			this.optionalData = reader.readBytes((int)this.optionalSize);
		}
	}
	
	/// <summary>
	/// Writes the same alternating int and long sequence as Read; swapping widths would shift the
	/// rest of the record.
	/// </summary>
	public void Write(MsgWriter writer)
	{
		writer.writeInt(this.physical);
		writer.writeLong(this.physicalChangeTime);
		writer.writeInt(this.energy);
		writer.writeLong(this.energyChangeTime);
		writer.writeInt(this.freeAddPhysicalStatus);
		// Writes 0 instead of optionalSize when the array is missing or its length differs.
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
