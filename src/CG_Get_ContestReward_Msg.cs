/*
 * Encodes stage and round as two ints, stage first, then the optional trailer with its short size
 * ahead of the bytes.
 */
using UnityEngine;

public class CG_Get_ContestReward_Msg
{
    public int stage;
    public int round;
    public short optionalSize; public byte[] optionalData;


    public CG_Get_ContestReward_Msg()
    { }

    public void Read(MsgReader reader)
    {
        this.stage = reader.readInt();
        this.round = reader.readInt();
        this.optionalSize = reader.readShort();
        if (this.optionalSize > 0)
        {
            this.optionalData = reader.readBytes((int) this.optionalSize);
        }
    }
    public void Write(MsgWriter writer)
    {
        writer.writeInt((int) this.stage);
        writer.writeInt((int) this.round);
        // Example: optionalSize 0 writes just 0 even when optionalData holds bytes, because the
        // size check comes first.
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
