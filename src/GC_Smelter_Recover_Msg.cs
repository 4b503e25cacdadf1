/*
 * Encodes and decodes a result code followed by a smelter id, then a short length and that many
 * trailing bytes, the same layout as GC_Smelter_Decompose_Msg.
 */
using UnityEngine;
using FengBao.GameSetting;
using FengBao.View;
using FengBao.StaticData;
using sdata = FengBao.StaticData;
using FengBao.NPC;

public class GC_Smelter_Recover_Msg
{
    /// <summary>
    /// 0：成功。-1：道具问题。-2：元素问题
    /// </summary>
    public int feedback;
    /// <summary>
    /// 炼金炉id
    /// </summary>
    public int smelter;
    public short optionalSize;
    public byte[] optionalData;

    public GC_Smelter_Recover_Msg()
    {

    }

    public void Read(MsgReader reader)
    {
        feedback = reader.readInt();
        // The smelter id is read whatever feedback holds, including the failure values listed
        // above.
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
