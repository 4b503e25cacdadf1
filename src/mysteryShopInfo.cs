// 神秘商店Bean
public class MysteryShopInfo
{
	// 商品ID
	public int shopId;
	
	// 是否已经购买了
	public int isBuy;
	
	// 额外索引数据长度
	public short optionalSize;
	
	// 额外索引数据
	public byte[] optionalData;
	
	public MysteryShopInfo()
	{
	}
	
	/// <summary>
	/// Reads the two ints and then the optional block, in the same order Write uses.
	/// </summary>
	public void Read(MsgReader reader)
	{
		this.shopId = reader.readInt();
		this.isBuy = reader.readInt();
		this.optionalSize = reader.readShort();
		if (this.optionalSize > 0)
		{
			this.optionalData = reader.readBytes((int)this.optionalSize);
		}
	}
	
	public void Write(MsgWriter writer)
	{
		writer.writeInt(this.shopId);
		writer.writeInt(this.isBuy);
		// A null array or one whose length differs from optionalSize is written as length 0 with
		// no bytes.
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
