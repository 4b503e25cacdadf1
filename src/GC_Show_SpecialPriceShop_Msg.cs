/*
 * Carries a result code, a shopType, a long reFreshcdTime and a list of SpecialPriceShopInfo
 * entries, then the optional trailing bytes. The order on the wire is feedback, shopType,
 * reFreshcdTime, count, entries, trailing block, and Read and Write follow it line for line.
 */
using UnityEngine;
using System.Collections.Generic;
using FengBao.GameSetting;
using FengBao.View;
using FengBao.StaticData;
using sdata = FengBao.StaticData;
using FengBao.NPC;

public class GC_Show_SpecialPriceShop_Msg
{
    public int feedback;
    public int shopType;
    /// <summary>
    /// 冷却时间
    /// </summary>
    public long reFreshcdTime;
    public List<SpecialPriceShopInfo> specialPriceShopInfoList = new List<SpecialPriceShopInfo>();
    public short optionalSize;
    public byte[] optionalData;

    public GC_Show_SpecialPriceShop_Msg()
    {

    }

    public void Read(MsgReader reader)
    {
        feedback = reader.readInt();
        shopType = reader.readInt();
        // This is the one long field, placed between shopType and the list count, so readLong and
        // writeLong must stay at this point on both sides.
        reFreshcdTime = reader.readLong();

        {
            // The count sets how many SpecialPriceShopInfo records follow, and a count of 0 goes
            // straight to the trailing length.
            int cnt = reader.readInt();
            for (int i = 0; i < cnt; ++i)
            {
                SpecialPriceShopInfo item = new SpecialPriceShopInfo();
                item.Read(reader);
                specialPriceShopInfoList.Add(item);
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
        writer.writeInt(shopType);
        writer.writeLong(reFreshcdTime);

        
        {
            int size = specialPriceShopInfoList.Count;
            writer.writeInt(size);
            for (int i = 0; i < size; ++i)
            {
                specialPriceShopInfoList[i].Write(writer);
            }
        }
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
