/*
 * Moves three ints, feedback, isCrit and lvUp, followed by the optional trailing bytes, and reads
 * them in the same order Write sends them.
 */
using UnityEngine;
using FengBao.GameSetting;
using FengBao.View;
using FengBao.StaticData;
using sdata = FengBao.StaticData;
using FengBao.NPC;

public class GC_Streng_Artifact_Msg
{
    public int feedback;
    /// <summary>
    /// 0：未暴击返回。1：暴击返回
    /// </summary>
    public int isCrit;
    /// <summary>
    /// 等级是否提升（0：无等级提升。1 ：有）
    /// </summary>
    public int lvUp;
    public short optionalSize;
    public byte[] optionalData;

    public GC_Streng_Artifact_Msg()
    {

    }

    public void Read(MsgReader reader)
    {
        feedback = reader.readInt();
        // isCrit and lvUp are plain ints, so values other than 0 and 1 pass through unchanged.
        isCrit = reader.readInt();
        lvUp = reader.readInt();
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes( optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeInt(feedback);
        writer.writeInt(isCrit);
        writer.writeInt(lvUp);
        // A negative or mismatched optionalSize goes out as 0, so no bytes follow it.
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
