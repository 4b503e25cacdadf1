/*
 * Encodes scoreId and clubId as two ints, scoreId first, then the optional trailer with its short
 * size.
 */
using UnityEngine;

public class CG_Get_Score_Reward_Msg
{
    public int scoreId;
    public int clubId;
    public short optionalSize; public byte[] optionalData;


    public CG_Get_Score_Reward_Msg()
    { }

    public void Read(MsgReader reader)
    {
        this.scoreId = reader.readInt();
        this.clubId = reader.readInt();
        this.optionalSize = reader.readShort();
        if (this.optionalSize > 0)
        {
            this.optionalData = reader.readBytes((int) this.optionalSize);
        }
    }
    public void Write(MsgWriter writer)
    {
        writer.writeInt((int) this.scoreId);
        writer.writeInt((int) this.clubId);
        // Example: optionalSize 6 and a 6-byte array write 6 and then the six bytes, while a null
        // array with the same size writes just 0.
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
