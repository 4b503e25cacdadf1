/*
 * Copies one activity item between a message stream and its fields. Read fills the fields from a
 * MsgReader and Write emits them to a MsgWriter in exactly the same order, so the two methods must
 * always change together. The reward list goes as an int count followed by each RewardData's own
 * encoding, and the record ends with a short length and an optional byte trailer.
 */
using System;
using System.Collections.Generic;

public class ActivityItemBean
{
    public int activityItemId;
    public String progress;
    public int rewardState;
    public String jumpTo;
    public List<RewardData> itemRewardList = new List<RewardData>();
    public short optionalSize;
    public byte[] optionalData;

    public void Read(MsgReader reader)
    {
        activityItemId = reader.readInt();
        progress = reader.readUTF();
        rewardState = reader.readInt();
        jumpTo = reader.readUTF();
        // A count of zero or less skips the loop. Entries are appended without clearing, so
        // reading into a reused instance keeps its earlier rewards.
        int itemRewardListSize = reader.readInt();
        for (int i = 0; i < itemRewardListSize; i++)
        {
            RewardData _itemRewardList = new RewardData();
            _itemRewardList.Read(reader);
            itemRewardList.Add(_itemRewardList);
        }
        
        // Only a positive length reads trailer bytes; a negative value is stored as is but
        // consumes nothing more.
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeInt(activityItemId);
        writer.writeUTF(progress);
        writer.writeInt(rewardState);
        writer.writeUTF(jumpTo);
        int itemRewardListSize = (int)itemRewardList.Count;
        writer.writeInt(itemRewardListSize);
        for (int i = 0; i < itemRewardListSize; i++)
        {
            itemRewardList[i].Write(writer);
        }
        
        // The trailer is written only when its length and array agree. For example, optionalSize 4
        // with a 3-byte array writes a single 0 and drops the bytes.
        if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize)
        {
            writer.writeShort(0);
        }
        else
        {
            writer.writeShort(optionalSize);
            writer.writeBytes(optionalData);
        }
    }
}
