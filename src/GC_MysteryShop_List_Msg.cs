/*
 * Decodes and encodes feedback, then a count-prefixed list of MysteryShopInfo entries, then an
 * optional byte tail. Each entry reads and writes itself, so the size of the list section depends
 * on MysteryShopInfo. The tail length is reached only after every entry has been consumed.
 */
using UnityEngine;
using System.Collections.Generic;
using StaticDataManager;

public class GC_MysteryShop_List_Msg {
    public int feedback;
    public List<MysteryShopInfo>MysteryShopInfoList = new List<MysteryShopInfo>();
    public short optionalSize;
    public byte[] optionalData;
    public GC_MysteryShop_List_Msg() {
    }
    public void Read(MsgReader reader) {
        feedback = reader.readInt();
        int MysteryShopInfoListCount = reader.readInt();
        // Each iteration builds a new entry, so the list never shares an object between positions.
        for (int x = 0; x < MysteryShopInfoListCount; ++x) {
            MysteryShopInfo MysteryShopInfoTmp = new MysteryShopInfo();
            MysteryShopInfoTmp.Read(reader);
            // Adding to the existing list rather than replacing it means a fresh instance is
            // needed to hold only this message's entries.
            MysteryShopInfoList.Add(MysteryShopInfoTmp);
        }
        optionalSize = reader.readShort();
        if (optionalSize > 0) {
            optionalData = reader.readBytes(optionalSize);
        }
    }
    public void Write(MsgWriter writer) {
        writer.writeInt(feedback);
        // The prefix always equals the number of entries written, because both come from the same
        // Count.
        int MysteryShopInfoListCount = MysteryShopInfoList.Count;
        writer.writeInt(MysteryShopInfoListCount);
        for (int x = 0; x < MysteryShopInfoListCount; ++x) {
            MysteryShopInfoList[x].Write(writer);
        }
        // The tail is sent only when optionalData matches a nonzero optionalSize exactly;
        // otherwise a 0 length follows the last entry.
        if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
            writer.writeShort(0);
        } else {
            writer.writeShort(optionalSize);
            writer.writeBytes(optionalData);
        }
    }
}
