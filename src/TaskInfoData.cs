/*
 * Serializes a task record with two single-byte state fields between the taskId and the count
 * ints, then the optional trailer.
 */
using UnityEngine;

public class TaskInfoData
{
	public int taskId;
	public byte taskState;
	public byte taskNewState;
	public int count;
	public int maxCount;
	public short optionalSize;
	public byte[] optionalData;

	public TaskInfoData() { }

	public void Read (MsgReader reader)
	{
		taskId = reader.readInt ();
		// Both states use the byte read and write; widening either to an int on one side would
		// misplace count, maxCount and the trailer.
		taskState = reader.readByte ();
		taskNewState = reader.readByte ();
		count = reader.readInt ();
		maxCount = reader.readInt ();
		optionalSize = reader.readShort ();
		if (optionalSize > 0) {
			optionalData = reader.readBytes (optionalSize);
		}
	}

	public void Write (MsgWriter writer)
	{
		writer.writeInt (taskId);
		writer.writeByte (taskState);
		writer.writeByte (taskNewState);
		writer.writeInt (count);
		writer.writeInt (maxCount);
		if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort (0);
		} else {
			writer.writeShort (optionalSize);
			writer.writeBytes (optionalData);
		}
	}
}
