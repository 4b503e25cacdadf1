/*
 * Moves a result code and a smelter id, both ints, then the optional trailing byte block, with
 * Read and Write using the same three-step order.
 */
using UnityEngine;
using FengBao.GameSetting;
using FengBao.View;
using FengBao.StaticData;
using sdata = FengBao.StaticData;
using FengBao.NPC;

public class GC_Smelter_Decompose_Msg
{
    /// <summary>
    /// 0：成功。-1：元素问题（未拥有元素类型）
    /// </summary>
    public int feedback;
    /// <summary>
    /// 分解炼金炉id
    /// </summary>
    public int smelter;
    public short optionalSize;
    public byte[] optionalData;

    public GC_Smelter_Decompose_Msg()
    {

    }

    public void Read(MsgReader reader)
    {
        feedback = reader.readInt();
        // The id is read straight after feedback, so reordering these two lines on one side would
        // swap the result and the id on the other.
        smelter = reader.readInt();
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes( optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeInt(feedback);
        writer.writeInt(smelter);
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
