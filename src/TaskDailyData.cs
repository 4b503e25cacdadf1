/*
 * Reads and writes a record of taskId, count and isgain ints followed by the optional trailer, in
 * one shared order.
 */
using UnityEngine;

public class TaskDailyData
{
	public int taskId;
	public int count;
	public int isgain;
	public short optionalSize;
	public byte[] optionalData;

	public TaskDailyData() { }

	public void Read (MsgReader reader)
	{
		taskId = reader.readInt ();
		count = reader.readInt ();
		isgain = reader.readInt ();
		optionalSize = reader.readShort ();
		if (optionalSize > 0) {
			optionalData = reader.readBytes (optionalSize);
		}
	}

	public void Write (MsgWriter writer)
	{
		writer.writeInt (taskId);
		writer.writeInt (count);
		writer.writeInt (isgain);
		// For example a 3-byte array with optionalSize 3 writes 3 and then the three bytes.
		if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort (0);
		} else {
			writer.writeShort (optionalSize);
			writer.writeBytes (optionalData);
		}
	}
}
