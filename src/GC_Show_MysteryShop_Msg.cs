/*
 * Moves three ints and one long through MsgReader and MsgWriter: feedback, refreshTimes and
 * freeRefreshTimes as ints, freecdTime as a long, then the optional trailing block. There is no
 * list, so the layout is fixed apart from the trailing bytes.
 */
using UnityEngine;
using FengBao.GameSetting;
using FengBao.View;
using FengBao.StaticData;
using sdata = FengBao.StaticData;
using FengBao.NPC;

public class GC_Show_MysteryShop_Msg
{
    public int feedback;
    /// <summary>
    /// 刷新次数
    /// </summary>
    public int refreshTimes;
    /// <summary>
    /// 已免费刷新次数(只有0跟1)
    /// </summary>
    public int freeRefreshTimes;
    /// <summary>
    /// 免费冷却时间
    /// </summary>
    public long freecdTime;
    public short optionalSize;
    public byte[] optionalData;

    public GC_Show_MysteryShop_Msg()
    {

    }

    public void Read(MsgReader reader)
    {
        feedback = reader.readInt();
        refreshTimes = reader.readInt();
        freeRefreshTimes = reader.readInt();
        // freecdTime is the only long here, and both sides must use the long read and write at
        // this point to keep the later fields aligned.
        freecdTime = reader.readLong();
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes( optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeInt(feedback);
        writer.writeInt(refreshTimes);
        writer.writeInt(freeRefreshTimes);
        writer.writeLong(freecdTime);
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
