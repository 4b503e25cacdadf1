/*
 * Encodes a waveId and an isPvp int, then an optional block that Write emits only when
 * optionalSize is nonzero and equals optionalData's length; otherwise it writes a bare 0.
 */
using UnityEngine;

public class WarDailyPvp
{
	public int waveId;
	public int isPvp;
	public short optionalSize;
	public byte[] optionalData;

	public WarDailyPvp() { }

	public void Read (MsgReader reader)
	{
		waveId = reader.readInt ();
		isPvp = reader.readInt ();
		optionalSize = reader.readShort ();
		if (optionalSize > 0) {
			optionalData = reader.readBytes (optionalSize);
		}
	}

	public void Write (MsgWriter writer)
	{
		writer.writeInt (waveId);
		writer.writeInt (isPvp);
		if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort (0);
		} else {
			writer.writeShort (optionalSize);
			writer.writeBytes (optionalData);
		}
	}
}
