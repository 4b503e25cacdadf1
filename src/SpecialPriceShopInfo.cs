/*
 * Serializes a shop entry as shopId, isBuy and count ints followed by the optional byte block, in
 * the same order on both sides.
 */
using UnityEngine;

public class SpecialPriceShopInfo
{
	public int shopId;
	public int isBuy;
	public int count;
	public short optionalSize;
	public byte[] optionalData;

	public SpecialPriceShopInfo() { }

	public void Read (MsgReader reader)
	{
		shopId = reader.readInt ();
		isBuy = reader.readInt ();
		count = reader.readInt ();
		// A positive size reads that many bytes; otherwise optionalData keeps its prior value.
		optionalSize = reader.readShort ();
		if (optionalSize > 0) {
			optionalData = reader.readBytes (optionalSize);
		}
	}

	public void Write (MsgWriter writer)
	{
		writer.writeInt (shopId);
		writer.writeInt (isBuy);
		writer.writeInt (count);
		if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort (0);
		} else {
			writer.writeShort (optionalSize);
			writer.writeBytes (optionalData);
		}
	}
}
