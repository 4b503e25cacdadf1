/*
 * Carries a reward with a leading flicker int before kind, id and count; Read and Write share this
 * order, so flicker must stay first on both sides.
 */
using UnityEngine;

public class RewardItemData
{
	public int flicker;
	public int rewardKind;
	public int rewardId;
	public int rewardCount;
	public short optionalSize;
	public byte[] optionalData;

	public RewardItemData() { }

	public void Read (MsgReader reader)
	{
		flicker = reader.readInt ();
		rewardKind = reader.readInt ();
		rewardId = reader.readInt ();
		rewardCount = reader.readInt ();
		// optionalSize is kept as read; a positive value also pulls that many bytes into
		// optionalData.
		optionalSize = reader.readShort ();
		if (optionalSize > 0) {
			optionalData = reader.readBytes (optionalSize);
		}
	}

	public void Write (MsgWriter writer)
	{
		writer.writeInt (flicker);
		writer.writeInt (rewardKind);
		writer.writeInt (rewardId);
		writer.writeInt (rewardCount);
		if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort (0);
		} else {
			writer.writeShort (optionalSize);
			writer.writeBytes (optionalData);
		}
	}
}
