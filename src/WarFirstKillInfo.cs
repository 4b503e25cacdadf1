/*
 * Serializes a waveId int and two UTF strings, roleName then clubFlag, followed by the optional
 * trailer.
 */
using UnityEngine;

public class WarFirstKillInfo
{
	public int waveId;
	public string roleName;
	public string clubFlag;
	public short optionalSize;
	public byte[] optionalData;

	public WarFirstKillInfo() { }

	public void Read (MsgReader reader)
	{
		waveId = reader.readInt ();
		// The two strings are read back to back, so their order must match Write or the values
		// land in each other's fields.
		roleName = reader.readUTF ();
		clubFlag = reader.readUTF ();
		optionalSize = reader.readShort ();
		if (optionalSize > 0) {
			optionalData = reader.readBytes (optionalSize);
		}
	}

	public void Write (MsgWriter writer)
	{
		writer.writeInt (waveId);
		writer.writeUTF (roleName);
		writer.writeUTF (clubFlag);
		if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort (0);
		} else {
			writer.writeShort (optionalSize);
			writer.writeBytes (optionalData);
		}
	}
}
