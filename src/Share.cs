/*
 * Reads and writes a shareid and status pair of ints followed by the optional byte block, which
 * Write sends only when optionalSize is nonzero and matches optionalData's length.
 */
using UnityEngine;

public class Share
{
	public int shareid;
	public int status;
	public short optionalSize;
	public byte[] optionalData;

	public Share() { }

	public void Read (MsgReader reader)
	{
		shareid = reader.readInt ();
		status = reader.readInt ();
		optionalSize = reader.readShort ();
		if (optionalSize > 0) {
			optionalData = reader.readBytes (optionalSize);
		}
	}

	public void Write (MsgWriter writer)
	{
		writer.writeInt (shareid);
		writer.writeInt (status);
		if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort (0);
		} else {
			writer.writeShort (optionalSize);
			writer.writeBytes (optionalData);
		}
	}
}
