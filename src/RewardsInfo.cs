/*
 * Serializes a list of RewardData as an int count followed by each element's own encoding, then
 * the optional trailer; an empty list writes just a count of 0.
 */
using UnityEngine;
using System.Collections.Generic;

public class RewardsInfo
{
	public List<RewardData> rewardDataList = new List<RewardData>();
	public short optionalSize;
	public byte[] optionalData;

	public RewardsInfo() { }

	public void Read (MsgReader reader)
	{
		// Items are appended to the existing list, which Read does not clear, and a count of 0 or
		// below adds none.
		int listSize = reader.readInt ();
		for (int i = 0; i < listSize; i++) {
			RewardData temp = new RewardData ();
			temp.Read (reader);
			rewardDataList.Add (temp);
		}
		optionalSize = reader.readShort ();
		if (optionalSize > 0) {
			optionalData = reader.readBytes (optionalSize);
		}
	}

	public void Write (MsgWriter writer)
	{
		int listSize = rewardDataList.Count;
		writer.writeInt (listSize);
		for (int i = 0; i < listSize; i++) {
			rewardDataList [i].Write (writer);
		}
		if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort (0);
		} else {
			writer.writeShort (optionalSize);
			writer.writeBytes (optionalData);
		}
	}
}
