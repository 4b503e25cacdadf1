/*
 * Encodes a UTF name, a diamond int and a time long, followed by the optional trailer, in the same
 * order on read and write.
 */
using UnityEngine;

public class Rolemammon
{
	public string name;
	public int diamond;
	public long time;
	public short optionalSize;
	public byte[] optionalData;

	public Rolemammon() { }

	public void Read (MsgReader reader)
	{
		name = reader.readUTF ();
		diamond = reader.readInt ();
		time = reader.readLong ();
		optionalSize = reader.readShort ();
		if (optionalSize > 0) {
			optionalData = reader.readBytes (optionalSize);
		}
	}

	public void Write (MsgWriter writer)
	{
		writer.writeUTF (name);
		writer.writeInt (diamond);
		writer.writeLong (time);
		// A null or wrongly sized optionalData drops the block and writes a size of 0.
		if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort (0);
		} else {
			writer.writeShort (optionalSize);
			writer.writeBytes (optionalData);
		}
	}
}
