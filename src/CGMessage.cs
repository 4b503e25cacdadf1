/*
 * Pools MsgWriter instances in a static queue. ObtainWriter reuses a pooled writer when one is
 * queued, or makes a new one, and calls Init with the message id either way. RecycleWriter puts a
 * writer back for later reuse.
 */
using System.Collections.Generic;


public class CGMessage
{
    /// <summary>
    /// 消息对象
    /// </summary>
    public static MsgWriter msgWriter;

    private static Queue<MsgWriter> writerQueue = new Queue<MsgWriter>();

    /// <summary>
    /// 获取对象池里的MsgWriter
    /// </summary>
    /// <param name="msgID"></param>
    /// <returns></returns>
    public static MsgWriter ObtainWriter(short msgID)
    {
        MsgWriter msgWriter;
        // A pooled writer is taken first; a new one is made only when the queue is empty.
        if (writerQueue.Count > 0)
        {
            msgWriter = writerQueue.Dequeue();
        }
        else
        {
            msgWriter = new MsgWriter();
        }
        // Init runs on both reused and new writers, so each caller starts from the given msgID.
        msgWriter.Init(msgID);

        return msgWriter;
    }
    /// <summary>
    /// 回收MsgWriter对象到对象池里
    /// </summary>
    /// <param name="writer"></param>
    public static void RecycleWriter(MsgWriter writer)
    {
        // No check is made for duplicates, so a writer recycled twice can be handed out twice.
        writerQueue.Enqueue(writer);
    }
}
