/*
 * Reads and writes a record of two ints, five longs and a trailing optional byte block, in one
 * fixed order shared by Read and Write.
 */
using UnityEngine;

public class RedPointInfo
{
	public int type;
	public int isLight;
	public long param1;
	public long param2;
	public long param3;
	public long param4;
	public long param5;
	public short optionalSize;
	public byte[] optionalData;

	public RedPointInfo() { }

	public void Read (MsgReader reader)
	{
		type = reader.readInt ();
		isLight = reader.readInt ();
		param1 = reader.readLong ();
		param2 = reader.readLong ();
		param3 = reader.readLong ();
		param4 = reader.readLong ();
		param5 = reader.readLong ();
		// A size of zero or below reads no bytes and leaves optionalData as it was before this
		// call.
		optionalSize = reader.readShort ();
		if (optionalSize > 0) {
			optionalData = reader.readBytes (optionalSize);
		}
	}

	public void Write (MsgWriter writer)
	{
		writer.writeInt (type);
		writer.writeInt (isLight);
		writer.writeLong (param1);
		writer.writeLong (param2);
		writer.writeLong (param3);
		writer.writeLong (param4);
		writer.writeLong (param5);
		// Any mismatch between size and array falls back to a bare 0 size with no bytes.
		if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort (0);
		} else {
			writer.writeShort (optionalSize);
			writer.writeBytes (optionalData);
		}
	}
}
