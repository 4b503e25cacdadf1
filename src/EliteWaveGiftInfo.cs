/*
 * Groups the gift entries of one chapter as a chapter id, a counted list of GiftInfo entries and
 * then the optional byte block, read and written in that order.
 */
using System.Collections.Generic;
using UnityEngine;


//精英副本波数礼包信息

public class EliteWaveGiftInfo
{
    //章节ID
    public int chapterId;
    public List<GiftInfo> giftInfoList = new List<GiftInfo>();
    public short optionalSize;
    public byte[] optionalData;

    public EliteWaveGiftInfo()
    {

    }

    public void Read(MsgReader reader)
    {
        chapterId = reader.readInt();
		// Each GiftInfo reads its own bytes in turn; a count of zero or less leaves the list
		// unchanged.
		int giftInfoListLength = reader.readInt();
		for(int i = 0; i < giftInfoListLength; i++)
		{
			GiftInfo vGiftInfo = new GiftInfo();
			vGiftInfo.Read(reader);
			giftInfoList.Add(vGiftInfo);
		}
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }
        
    }

    public void Write (MsgWriter writer)
    {
        writer.writeInt(chapterId);
		// The list's current Count is written as the prefix, so the reading side expects exactly
		// the entries present now.
		int giftInfoListLength = giftInfoList.Count;
		writer.writeInt(giftInfoListLength);
		for(int i = 0; i < giftInfoListLength; i++)
		{
			giftInfoList[i].Write(writer);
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
