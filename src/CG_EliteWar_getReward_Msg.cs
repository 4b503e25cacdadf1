/*
 * Encodes chapterId and rewardId as consecutive ints, then an optional byte block preceded by its
 * short length.
 */
using UnityEngine;

public class CG_EliteWar_getReward_Msg
{
    public int chapterId;
    public int rewardId;
    public short optionalSize; public byte[] optionalData;


    public CG_EliteWar_getReward_Msg()
    { }

    public void Read(MsgReader reader)
    {
        // chapterId precedes rewardId on the wire in both directions.
        this.chapterId = reader.readInt();
        this.rewardId = reader.readInt();
        this.optionalSize = reader.readShort();
        if (this.optionalSize > 0)
        {
            this.optionalData = reader.readBytes((int) this.optionalSize);
        }
    }
    public void Write(MsgWriter writer)
    {
        writer.writeInt((int) this.chapterId);
        writer.writeInt((int) this.rewardId);
        // Because an array length is never negative, a negative optionalSize always falls into
        // this branch and writes 0.
        if (this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize)
        {
            writer.writeShort(0);
        }
        else
        {
            writer.writeShort(this.optionalSize);
            writer.writeBytes(this.optionalData);
        }
    }

}
