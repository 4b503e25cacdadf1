/*
 * Carries a result code, a rankType and a list of ClubGiftRankBean entries in that order, followed
 * by the optional trailing byte block. Read takes fields in exactly the order Write sends them,
 * and each ClubGiftRankBean handles its own fields.
 */
using UnityEngine;
using System.Collections.Generic;
using FengBao.GameSetting;
using FengBao.View;
using FengBao.StaticData;
using sdata = FengBao.StaticData;
using FengBao.NPC;

public class GC_Show_RoleSendGiftRank_Msg
{
    /// <summary>
    /// 状态反馈
    /// </summary>
    public int feedback;
    /// <summary>
    /// 排行类型(1每周,2历史)
    /// </summary>
    public int rankType;
    /// <summary>
    /// 周赠送礼物排行列表
    /// </summary>
    public List<ClubGiftRankBean> clubGiftRankList = new List<ClubGiftRankBean>();
    public short optionalSize;
    public byte[] optionalData;

    public GC_Show_RoleSendGiftRank_Msg()
    {

    }

    public void Read(MsgReader reader)
    {
        feedback = reader.readInt();
        // rankType is passed on as read, and nothing here limits it to the values listed above.
        rankType = reader.readInt();

        {
            // Each count read drives that many ClubGiftRankBean.Read calls, and a count of 0
            // leaves the list as it was.
            int cnt = reader.readInt();
            for (int i = 0; i < cnt; ++i)
            {
                ClubGiftRankBean item = new ClubGiftRankBean();
                item.Read(reader);
                clubGiftRankList.Add(item);
            }
        }
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes( optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeInt(feedback);
        writer.writeInt(rankType);

        
        {
            int size = clubGiftRankList.Count;
            writer.writeInt(size);
            for (int i = 0; i < size; ++i)
            {
                clubGiftRankList[i].Write(writer);
            }
        }
        // Sending 0 when the length and the array disagree keeps the message well formed: the
        // receiver reads 0 and skips the block.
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
