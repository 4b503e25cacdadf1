/*
 * Reads and writes a warDailyId and warDailyValue int pair plus the optional trailer, in the same
 * order on both sides.
 */
using UnityEngine;

public class WarDailyEnd
{
	public int warDailyId;
	public int warDailyValue;
	public short optionalSize;
	public byte[] optionalData;

	public WarDailyEnd() { }

	public void Read (MsgReader reader)
	{
		warDailyId = reader.readInt ();
		warDailyValue = reader.readInt ();
		// Zero or negative sizes skip the byte read entirely.
		optionalSize = reader.readShort ();
		if (optionalSize > 0) {
			optionalData = reader.readBytes (optionalSize);
		}
	}

	public void Write (MsgWriter writer)
	{
		writer.writeInt (warDailyId);
		writer.writeInt (warDailyValue);
		if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort (0);
		} else {
			writer.writeShort (optionalSize);
			writer.writeBytes (optionalData);
		}
	}
}
