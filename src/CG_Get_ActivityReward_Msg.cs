/*
 * Encodes activityId, conditionId and count as three consecutive ints, then the optional trailer.
 * Read consumes them in the same order Write produces them.
 */
using UnityEngine;

public class CG_Get_ActivityReward_Msg
{
    public int activityId;
    public int conditionId;
    public int count;
    public short optionalSize; public byte[] optionalData;


    public CG_Get_ActivityReward_Msg()
    { }

    public void Read(MsgReader reader)
    {
        this.activityId = reader.readInt();
        this.conditionId = reader.readInt();
        // count is a plain int field here, separate from the trailer's short size.
        this.count = reader.readInt();
        this.optionalSize = reader.readShort();
        if (this.optionalSize > 0)
        {
            this.optionalData = reader.readBytes((int) this.optionalSize);
        }
    }
    public void Write(MsgWriter writer)
    {
        writer.writeInt((int) this.activityId);
        writer.writeInt((int) this.conditionId);
        writer.writeInt((int) this.count);
        // Example: optionalSize 3 and a 3-byte array write 3 and then the bytes, and any other
        // combination writes 0.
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
