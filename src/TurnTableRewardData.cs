/*
 * Encodes a UTF humanName followed by record, rewardKind, rewardId and rewardCount ints and then
 * the optional byte block, with Read and Write sharing this order.
 */
using UnityEngine;

public class TurnTableRewardData
{
	public string humanName;
	public int record;
	public int rewardKind;
	public int rewardId;
	public int rewardCount;
	public short optionalSize;
	public byte[] optionalData;

	public TurnTableRewardData() { }

	public void Read (MsgReader reader)
	{
		humanName = reader.readUTF ();
		record = reader.readInt ();
		rewardKind = reader.readInt ();
		rewardId = reader.readInt ();
		rewardCount = reader.readInt ();
		optionalSize = reader.readShort ();
		if (optionalSize > 0) {
			optionalData = reader.readBytes (optionalSize);
		}
	}

	public void Write (MsgWriter writer)
	{
		writer.writeUTF (humanName);
		writer.writeInt (record);
		writer.writeInt (rewardKind);
		writer.writeInt (rewardId);
		writer.writeInt (rewardCount);
		// The trailer is written as a single 0 when the array is null or its length differs from
		// optionalSize.
		if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort (0);
		} else {
			writer.writeShort (optionalSize);
			writer.writeBytes (optionalData);
		}
	}
}
