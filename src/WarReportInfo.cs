/*
 * Reads and writes a battle report header: a short code, a long roleUid, two ints, two shorts and
 * the optional trailer, in one shared order.
 */
using UnityEngine;

public class WarReportInfo
{
	public short warReoprtCode;
	public long roleUid;
	public int levelId;
	public int waveId;
	public short battleTime;
	public short realBattleTime;
	public short optionalSize;
	public byte[] optionalData;

	public WarReportInfo() { }

	public void Read (MsgReader reader)
	{
		warReoprtCode = reader.readShort ();
		roleUid = reader.readLong ();
		levelId = reader.readInt ();
		waveId = reader.readInt ();
		// battleTime and realBattleTime are shorts, so values outside -32768 to 32767 cannot be
		// stored; both sides must keep them short-sized.
		battleTime = reader.readShort ();
		realBattleTime = reader.readShort ();
		optionalSize = reader.readShort ();
		if (optionalSize > 0) {
			optionalData = reader.readBytes (optionalSize);
		}
	}

	public void Write (MsgWriter writer)
	{
		writer.writeShort (warReoprtCode);
		writer.writeLong (roleUid);
		writer.writeInt (levelId);
		writer.writeInt (waveId);
		writer.writeShort (battleTime);
		writer.writeShort (realBattleTime);
		if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort (0);
		} else {
			writer.writeShort (optionalSize);
			writer.writeBytes (optionalData);
		}
	}
}
