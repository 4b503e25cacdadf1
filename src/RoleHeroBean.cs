/*
 * Encodes only a heroKey long followed by the optional byte block, which is sent when optionalSize
 * is nonzero and equals optionalData's length; for example size 4 with 4 bytes sends 4 and then
 * the bytes.
 */
using UnityEngine;

public class RoleHeroBean
{
	public long heroKey;
	public short optionalSize;
	public byte[] optionalData;

	public RoleHeroBean() { }

	public void Read (MsgReader reader)
	{
		heroKey = reader.readLong ();
		optionalSize = reader.readShort ();
		if (optionalSize > 0) {
			optionalData = reader.readBytes (optionalSize);
		}
	}

	public void Write (MsgWriter writer)
	{
		writer.writeLong (heroKey);
		if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort (0);
		} else {
			writer.writeShort (optionalSize);
			writer.writeBytes (optionalData);
		}
	}
}
