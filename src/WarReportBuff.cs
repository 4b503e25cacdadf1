/*
 * Encodes a buff entry: a buffId int, three shorts and a totalValue int, then the optional
 * trailer, with the same order in Read and Write.
 */
using UnityEngine;

public class WarReportBuff
{
	public int buffId;
	public short type;
	public short buffCount;
	public short hitCount;
	public int totalValue;
	public short optionalSize;
	public byte[] optionalData;

	public WarReportBuff() { }

	public void Read (MsgReader reader)
	{
		buffId = reader.readInt ();
		// type, buffCount and hitCount are shorts; their read and write calls must stay
		// short-sized or totalValue and the trailer shift.
		type = reader.readShort ();
		buffCount = reader.readShort ();
		hitCount = reader.readShort ();
		totalValue = reader.readInt ();
		optionalSize = reader.readShort ();
		if (optionalSize > 0) {
			optionalData = reader.readBytes (optionalSize);
		}
	}

	public void Write (MsgWriter writer)
	{
		writer.writeInt (buffId);
		writer.writeShort (type);
		writer.writeShort (buffCount);
		writer.writeShort (hitCount);
		writer.writeInt (totalValue);
		if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort (0);
		} else {
			writer.writeShort (optionalSize);
			writer.writeBytes (optionalData);
		}
	}
}
