/*
 * Carries a long key, an itemType int and a count int plus the optional trailer, read and written
 * in this order.
 */
using UnityEngine;

public class SmelterInfo
{
	public long key;
	public int itemType;
	public int count;
	public short optionalSize;
	public byte[] optionalData;

	public SmelterInfo() { }

	public void Read (MsgReader reader)
	{
		key = reader.readLong ();
		itemType = reader.readInt ();
		count = reader.readInt ();
		optionalSize = reader.readShort ();
		if (optionalSize > 0) {
			optionalData = reader.readBytes (optionalSize);
		}
	}

	public void Write (MsgWriter writer)
	{
		writer.writeLong (key);
		writer.writeInt (itemType);
		writer.writeInt (count);
		// For example optionalSize 5 with a 4-byte array writes only a 0 size.
		if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort (0);
		} else {
			writer.writeShort (optionalSize);
			writer.writeBytes (optionalData);
		}
	}
}
