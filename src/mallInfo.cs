// 商城信息Bean
public class MallInfo
{
	// 商品ID
	public int shopId;
	
	// 商城类型
	public int mallType;
	
	// 已购买数量
	public int buyCount;
	
	// 本次购买的数量
	public int incrementBuyCount;
	
	// 热销商品
	public int isHotSale;
	
	// 是否打折
	public int isDiscount;
	
	// 折扣
	public int discount;
	
	// 额外索引数据长度
	public short optionalSize;
	
	// 额外索引数据
	public byte[] optionalData;
	
	public MallInfo()
	{
	}
	
	/// <summary>
	/// Reads seven ints in declaration order and then the optional block. The flag-like fields
	/// isHotSale and isDiscount are plain ints, not booleans, so their values pass through
	/// unchanged.
	/// </summary>
	public void Read(MsgReader reader)
	{
		this.shopId = reader.readInt();
		this.mallType = reader.readInt();
		this.buyCount = reader.readInt();
		this.incrementBuyCount = reader.readInt();
		this.isHotSale = reader.readInt();
		this.isDiscount = reader.readInt();
		this.discount = reader.readInt();
		this.optionalSize = reader.readShort();
		if (this.optionalSize > 0)
		{
			this.optionalData = reader.readBytes((int)this.optionalSize);
		}
	}
	
	/// <summary>
	/// Writes the same seven ints in the same order as Read, so inserting a field requires the
	/// matching change on both sides.
	/// </summary>
	public void Write(MsgWriter writer)
	{
		writer.writeInt(this.shopId);
		writer.writeInt(this.mallType);
		writer.writeInt(this.buyCount);
		writer.writeInt(this.incrementBuyCount);
		writer.writeInt(this.isHotSale);
		writer.writeInt(this.isDiscount);
		writer.writeInt(this.discount);
		// A mismatch between optionalSize and the array length, such as 6 against a 4-byte array,
		// writes 0 and drops the optional bytes.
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
