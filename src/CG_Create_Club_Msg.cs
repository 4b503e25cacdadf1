/*
 * Serializes two strings, clumName and clubFlag, through the reader and writer UTF calls, then
 * three int limits, then the optional trailer. The field order in Read and Write must stay
 * identical.
 */
using UnityEngine;

public class CG_Create_Club_Msg
{
    public string clumName;
    public string clubFlag;
    public int limitCond;
    public int limitLv;
    public int limitVipLv;
    public short optionalSize; public byte[] optionalData;


    public CG_Create_Club_Msg()
    { }

    public void Read(MsgReader reader)
    {
        this.clumName = reader.readUTF();
        this.clubFlag = reader.readUTF();
        this.limitCond = reader.readInt();
        this.limitLv = reader.readInt();
        this.limitVipLv = reader.readInt();
        this.optionalSize = reader.readShort();
        if (this.optionalSize > 0)
        {
            this.optionalData = reader.readBytes((int) this.optionalSize);
        }
    }
    public void Write(MsgWriter writer)
    {
        // The strings go first, in the order Read consumes them, and swapping these calls would
        // shift every later field.
        writer.writeUTF(this.clumName);
        writer.writeUTF(this.clubFlag);
        writer.writeInt((int) this.limitCond);
        writer.writeInt((int) this.limitLv);
        writer.writeInt((int) this.limitVipLv);
        // The trailer is emitted only when its size and its array agree.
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
