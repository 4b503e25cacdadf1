/*
 * Serializes a bag type int, a long key and a count int, then the optional trailer; Read and Write
 * follow this order.
 */
using UnityEngine;

public class SellBagInfo
{
	public int bagType;
	public long key;
	public int count;
	public short optionalSize;
	public byte[] optionalData;

	public SellBagInfo() { }

	public void Read (MsgReader reader)
	{
		bagType = reader.readInt ();
		// key is a long between two ints, so its read and write types must match or count shifts.
		key = reader.readLong ();
		count = reader.readInt ();
		optionalSize = reader.readShort ();
		if (optionalSize > 0) {
			optionalData = reader.readBytes (optionalSize);
		}
	}

	public void Write (MsgWriter writer)
	{
		writer.writeInt (bagType);
		writer.writeLong (key);
		writer.writeInt (count);
		if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort (0);
		} else {
			writer.writeShort (optionalSize);
			writer.writeBytes (optionalData);
		}
	}
}
