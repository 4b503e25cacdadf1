/*
 * Sends task requests. Each writes at most one int id, then a zero short, through the shared
 * static msgWriter and sends with needWait.
 */
using UnityEngine;

public class TaskCGMessage : CGMessage
{
    public TaskCGMessage() : base() { }

    //发送 打开任务或悬赏令面板 (13501)
    public static void CG_Task_OpenTaskPanel(bool needWait = true)
    {
        msgWriter = ObtainWriter(13501);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    //发送 提交（领取）任务 (13502)
    public static void CG_Task_CommitTask(int taskId, bool needWait = true)
    {
        msgWriter = ObtainWriter(13502);
        // The body is the task id and then the trailer. For taskId 7 that is int 7, short 0.
        msgWriter.writeInt(taskId);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    //发送 领取悬赏任务奖励 (13507)
    public static void CG_TaskDaily_Reward(int taskId, bool needWait = true)
    {
        msgWriter = ObtainWriter(13507);
        msgWriter.writeInt(taskId);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    //发送 领取积分奖励 (13509)
    public static void CG_TaskDaily_IntegrationReward(int rewardId, bool needWait = true)
    {
        msgWriter = ObtainWriter(13509);
        // This method has the same layout as the daily reward request above, and only the message
        // id (13507 or 13509) tells them apart.
        msgWriter.writeInt(rewardId);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }
}
