/*
 * Encodes a cardId, then a counted list of RewardData, then the optional byte block; Write takes
 * the count from the list, so it always matches the items sent.
 */
using UnityEngine;
using System.Collections.Generic;

public class RewardsList
{
	public int cardId;
	public List<RewardData> rewardDataList = new List<RewardData>();
	public short optionalSize;
	public byte[] optionalData;

	public RewardsList() { }

	public void Read (MsgReader reader)
	{
		cardId = reader.readInt ();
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
		writer.writeInt (cardId);
		// Each element writes itself with RewardData.Write, so the list must hold no null entries.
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
