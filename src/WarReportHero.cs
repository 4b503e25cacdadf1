/*
 * Serializes a hero's report as roleKey, heroId and towerIndex, then the nested WarReportActor
 * with its own list and trailer, then this object's trailer.
 */
using UnityEngine;

public class WarReportHero
{
	public long roleKey;
	public int heroId;
	public short towerIndex;
	/// <summary>
	/// Created up front so Read and Write can call it directly; a null here would make both throw.
	/// </summary>
	public WarReportActor reportActor = new WarReportActor();
	public short optionalSize;
	public byte[] optionalData;

	public WarReportHero() { }

	public void Read (MsgReader reader)
	{
		roleKey = reader.readLong ();
		heroId = reader.readInt ();
		towerIndex = reader.readShort ();
		reportActor.Read (reader);
		optionalSize = reader.readShort ();
		if (optionalSize > 0) {
			optionalData = reader.readBytes (optionalSize);
		}
	}

	public void Write (MsgWriter writer)
	{
		writer.writeLong (roleKey);
		writer.writeInt (heroId);
		writer.writeShort (towerIndex);
		reportActor.Write (writer);
		if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort (0);
		} else {
			writer.writeShort (optionalSize);
			writer.writeBytes (optionalData);
		}
	}
}
