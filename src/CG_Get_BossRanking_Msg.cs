/*
 * Sends one int, ranktype, ahead of the optional trailer of a short size and raw bytes.
 */
using UnityEngine;

public class CG_Get_BossRanking_Msg
{
    public int ranktype;
    public short optionalSize; public byte[] optionalData;


    public CG_Get_BossRanking_Msg()
    { }

    public void Read(MsgReader reader)
    {
        // ranktype is read first, matching its place in Write.
        this.ranktype = reader.readInt();
        this.optionalSize = reader.readShort();
        if (this.optionalSize > 0)
        {
            this.optionalData = reader.readBytes((int) this.optionalSize);
        }
    }
    public void Write(MsgWriter writer)
    {
        writer.writeInt((int) this.ranktype);
        // A null array, a zero size or a length mismatch all give a written size of 0.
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
