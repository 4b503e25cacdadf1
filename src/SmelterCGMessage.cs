/*
 * Sends smelter requests. All four methods write the same layout: the smelter int, a count, each
 * SmelterInfo serialized by its own Write, then a zero short. They differ only in message id. The
 * writer lives in the shared static msgWriter, so calls must not overlap.
 */
using UnityEngine;
using System.Collections.Generic;

public class SmelterCGMessage : CGMessage
{
    public SmelterCGMessage() : base() { }

    //发送 分解装备 (13200)
    public static void CG_Smelter_Decompose(int smelter, List<SmelterInfo> smelterList, bool needWait = true)
    {
        msgWriter = ObtainWriter(13200);
        msgWriter.writeInt(smelter);
        int i;
        // The count is read after smelter has already been written, so a null list throws with the
        // writer partly filled and nothing sent.
        int length = smelterList.Count;
        msgWriter.writeInt(length);
        for (i = 0; i < length; i++)
        {
            // Each entry writes itself. For smelter 3 with two entries, the body is int 3, int 2,
            // entry 0's fields, entry 1's fields, short 0.
            smelterList[i].Write(msgWriter);
        }
        msgWriter.writeShort(0);//注册协议用
        msgWriter.SendPackage(needWait);
    }

    //发送 恢复装备 (13202)
    public static void CG_Smelter_Recover(int smelter, List<SmelterInfo> smelterList, bool needWait = true)
    {
        msgWriter = ObtainWriter(13202);
        msgWriter.writeInt(smelter);
        int i;
        int length = smelterList.Count;
        msgWriter.writeInt(length);
        for (i = 0; i < length; i++)
        {
            smelterList[i].Write(msgWriter);
        }
        msgWriter.writeShort(0);//注册协议用
        msgWriter.SendPackage(needWait);
    }

    //发送 预览分解装备 (13204)
    public static void CG_Smelter_Show_Decompose(int smelter, List<SmelterInfo> smelterList, bool needWait = true)
    {
        // The preview variants carry the same body as the real actions, so one list can be
        // previewed and then submitted unchanged.
        msgWriter = ObtainWriter(13204);
        msgWriter.writeInt(smelter);
        int i;
        int length = smelterList.Count;
        msgWriter.writeInt(length);
        for (i = 0; i < length; i++)
        {
            smelterList[i].Write(msgWriter);
        }
        msgWriter.writeShort(0);//注册协议用
        msgWriter.SendPackage(needWait);
    }

    //发送 预览恢复装备 (13206)
    public static void CG_Smelter_Show_Recover(int smelter, List<SmelterInfo> smelterList, bool needWait = true)
    {
        msgWriter = ObtainWriter(13206);
        msgWriter.writeInt(smelter);
        int i;
        int length = smelterList.Count;
        msgWriter.writeInt(length);
        for (i = 0; i < length; i++)
        {
            smelterList[i].Write(msgWriter);
        }
        msgWriter.writeShort(0);//注册协议用
        msgWriter.SendPackage(needWait);
    }
}
