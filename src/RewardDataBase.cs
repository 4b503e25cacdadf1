/*
 * Serializes one reward as kind, id and count ints followed by the optional trailer, reading and
 * writing in the same order.
 */
using UnityEngine;

public class RewardDataBase
{
	public int rewardKind;
	public int rewardId;
	public int rewardCount;
	public short optionalSize;
	public byte[] optionalData;

	public RewardDataBase() { }

	public void Read (MsgReader reader)
	{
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
		writer.writeInt (rewardKind);
		writer.writeInt (rewardId);
		writer.writeInt (rewardCount);
		// A null array, or one whose length differs from optionalSize, is dropped, and only a 0
		// size is written.
		if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort (0);
		} else {
			writer.writeShort (optionalSize);
			writer.writeBytes (optionalData);
		}
	}
}
