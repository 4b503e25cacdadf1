/*
 * Sorts incoming broadcasts by their type field into the notice pools of two horn panels. Types 1
 * and 3 go to the player horn, type 2 goes to the system horn, and any other type is ignored.
 * Single and list messages are routed at once. System broadcasts build up in RoleDataCenter and
 * are queued one entry per message through a shared index.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class BroadcastGCHandler
{
    public BroadcastGCHandler()
    {
    }

    // 系统消息
    public static void GC_Get_BroadcastList(GC_Get_BroadcastList_Msg msg)
    {
        TDDebug.LogXiaoLaba("收到喇叭消息！数量：" + msg.broadcastList.Count, DebugLevel.Info);
        if (msg.broadcastList != null)
        {
            foreach (Broadcast tempBroadcast in msg.broadcastList)
            {
                // Types 1 and 3 share the player panel, so a type 3 entry lands with the type 1
                // entries, while a type 0 or 4 entry is passed over.
                if (tempBroadcast.type == 1 || tempBroadcast.type == 3)
                {
                    UIPlayerHornPanel.AddTVNoticeToPool(tempBroadcast);
                }
                else if (tempBroadcast.type == 2)
                {
                    UISystemHornPanel.AddTVNoticeToPool(tempBroadcast);
                }
            }
        }
    }

    public static void GC_Get_Broadcast(GC_Get_Broadcast_Msg msg)
    {
        TDDebug.LogXiaoLaba("收到单个喇叭消息!", DebugLevel.Info);
        if (msg.broadcastList != null)
        {
            if (msg.broadcastList.type == 1 || msg.broadcastList.type == 3)
            {
                UIPlayerHornPanel.AddTVNoticeToPool(msg.broadcastList);
            }
            else if (msg.broadcastList.type == 2)
            {
                UISystemHornPanel.AddTVNoticeToPool(msg.broadcastList);
            }
        }
    }

    // 系统消息
    public static void GC_Get_SystemBroadcastList(GC_Get_SystemBroadcastList_Msg msg)
    {
        TDDebug.LogXiaoLaba("!!!!收到喇叭池消息！数量：" + msg.systemBroadcastList.Count, DebugLevel.Info);
        // New entries are appended to the kept list, so the list grows across messages and the
        // index keeps its place.
        RoleDataCenter.systemBroadcastList.AddRange(msg.systemBroadcastList);
        // Only the entry at curPlaySystemBroadcastIndex is queued, one per message, and then the
        // index advances. For example, with 2 stored entries and index 0, a message that adds 3
        // more queues entry 0 and moves the index to 1. Once the index reaches the count, nothing
        // is queued until more entries arrive.
        if (RoleDataCenter.systemBroadcastList.Count > 0 && RoleDataCenter.curPlaySystemBroadcastIndex < RoleDataCenter.systemBroadcastList.Count)
        {
            if (RoleDataCenter.systemBroadcastList[RoleDataCenter.curPlaySystemBroadcastIndex].type == 1 || RoleDataCenter.systemBroadcastList[RoleDataCenter.curPlaySystemBroadcastIndex].type == 3)
            {
                UIPlayerHornPanel.AddTVNoticeToPool(RoleDataCenter.systemBroadcastList[RoleDataCenter.curPlaySystemBroadcastIndex]);
            }
            else if (RoleDataCenter.systemBroadcastList[RoleDataCenter.curPlaySystemBroadcastIndex].type == 2)
            {
                UISystemHornPanel.AddTVNoticeToPool(RoleDataCenter.systemBroadcastList[RoleDataCenter.curPlaySystemBroadcastIndex]);
            }
            // The index advances even when the entry's type matched neither panel, so that entry
            // is never queued.
            RoleDataCenter.curPlaySystemBroadcastIndex++;
        }

    }

    public static void GC_WorldOut_FreeTime(GC_WorldOut_FreeTime_Msg msg)
    {
    }
}
