/*
 * Extends RankInfo with a score and orange and purple counts: Read and Write first run the base
 * part of the stream, then these three ints, then this object's own optional byte block.
 */
using UnityEngine;


//炼化排行信息

public class EquipOrnamentsRankInfo : RankInfo
{
    //评价分数
    public int score;
    //橙色数量
    public int orange;
    //紫色数量
    public int purple;
    public short optionalSize;
    public byte[] optionalData;

    public EquipOrnamentsRankInfo()
    {

    }

    public void Read(MsgReader reader)
    {
        base.Read(reader);
        score = reader.readInt();
        orange = reader.readInt();
        purple = reader.readInt();
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }
        
    }

    /// <summary>
    /// This Write hides the base method rather than overriding it, so a call made through a
    /// RankInfo-typed reference writes only the base part.
    /// </summary>
    public new void Write (MsgWriter writer)
    {
        base.Write(writer);
        writer.writeInt(score);
        writer.writeInt(orange);
        writer.writeInt(purple);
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
