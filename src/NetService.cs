/*
 * Sends game requests as HTTP POST bodies to one server URL and turns the replies into handler
 * calls, keeping every queue in static fields reached through the instance set in Awake.
 * SendPackage registers a writer's serial ID, then either starts a send coroutine at once or, for
 * messages without a loading indicator, queues it while two sends are in flight. Each frame Update
 * checks reachability, resends timed-out writers, drains one queued message, sends heartbeats when
 * idle and drives the loading and reconnect UI. Replies are decoded, uncompressed and split into
 * per-serial blocks that clear the matching writer and are later dispatched, optionally in
 * ascending serial order.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using com.game.vo;
using com.game.Public.Confirm;
using com.game;
using com.game.Public.Message;
using com.u3d.bases.display.character;
using com.game.Public.Misc;
using com.game.module.effect;
using com.game.utils;
using UnityEngine;
using com.game.manager;

[RequireComponent(typeof(RegisterService))]
public class NetService : MonoBehaviour
{
    /// <summary>
    /// A writer times out once it has waited longer than 5 s times its send count, and the wait
    /// restarts at each send: 5 s after the first send, 10 s after the second, 15 s after the
    /// third.
    /// </summary>
    public const float SEND_MESSAGE_TIMEOUT = 5f;
    public const float HEARTBEAT_TIME = 5f;

    /// <summary>
    /// Messages without the loading indicator are queued once this many writers await replies;
    /// SEND_MESSAGE_COUNT_MAX only triggers a warning log.
    /// </summary>
    public const int SEND_MESSAGE_COUNT = 2;
    public const int SEND_MESSAGE_COUNT_MAX = 4;
    /// <summary>
    /// A writer whose send count has reached this value is flagged with sendException on its next
    /// timeout instead of being resent.
    /// </summary>
    public const int SEND_MESSAGE_FAIL_TIMES_RETURN_LOGIN = 3;
    const float CHECK_NET_INTERVAL = 2f;
    /// <summary>
    /// Realtime deadline for the next heartbeat; every send pushes it HEARTBEAT_TIME ahead, so a
    /// heartbeat goes out only after 5 s without sends.
    /// </summary>
    public static float sendHeartbeatTime = 0f;
    static long receiveServerTime;

    /// <summary>
    /// Sending compresses and then encodes; receiving decodes and then uncompresses, so the server
    /// must use the same two settings.
    /// </summary>
    public static bool NET_MESSAGE_COMPRESS = true;
    public static bool NET_MESSAGE_ENCODE = true;

    public static NetService instance;

    public Dictionary<string, string> heads = new Dictionary<string, string>();

    static Queue waitForSendQueue = new Queue();                                //发送消息队列
    /// <summary>
    /// A writer leaves this list only when a reply with its serial ID arrives or ClearAllData runs.
    /// </summary>
    static List<MsgWriter> waitForCallbackList = new List<MsgWriter>();         //等待接收回应的消息列表
    /// <summary>
    /// Reply blocks parsed by ReceiveMsgFromServer that are waiting for Update to dispatch them.
    /// </summary>
    static List<ReceiveMessage> receivedMsgList = new List<ReceiveMessage>();

    static LinkedList<short> waitForConfirmSerialIDLst = new LinkedList<short>();    //等待确认的流水号列表，是一个有序的序列
    /// <summary>
    /// Keys are boxed short serial IDs; every request body lists all current keys until
    /// RemoveRequestBeanFromList or ClearAllData drops them.
    /// </summary>
    public static Hashtable requestBeanLst = new Hashtable();                        //请求bean列表

    static MemoryStream memStream = new MemoryStream();
    static BinaryReader reader = new BinaryReader(memStream);

    static string serverURL = null;
    class Message
    {
        public byte[] content;     //消息内容
        public short messageID;    //消息号
    }

    class ReceiveMessage
    {
        public short serialID;       //流水号
        public List<Message> msgs;   //消息列表

        public ReceiveMessage()
        {
            msgs = new List<Message>();
        }
    }

    void Awake()
    {
        instance = this;
        heads.Add("Connection", "close");
        heads.Add("enctype", "multipart/form-data");
        MsgWriter.serialNumber = 0;
    }

    void OnDestroy()
    {
        instance = null;
    }

    /// <summary>
    /// Calls SetUrl(null) on the instance, which turns isNetAvaliable off so Update does nothing
    /// until a new URL is set; Awake must have run first.
    /// </summary>
    public static void ClearAllData()
    {
        waitForConfirmSerialIDLst.Clear();

        receivedMsgList.Clear();
        requestBeanLst.Clear();

        waitForSendQueue.Clear();
        waitForCallbackList.Clear();

        memStream.SetLength(0);

        instance.SetUrl(null);

        MsgWriter.serialNumber = 0;
    }

    /// <summary>
    /// While the network flag is off nothing runs, not even dispatch. While the reconnect panel is
    /// open, sending and timeouts pause, but replies are still dispatched.
    /// </summary>
    void Update()
    {
        if (CheckNetAvaliable() == false)
            return;

        if (!UIReconnectPanel.panelIsOpen)
        {
            UpdateSendTimeout();
            UpdateSendPackage();
            UpdateShowLoadingUI();
        }
        if (receivedMsgList.Count > 0)
            AnalysisAllMsgs();
    }

    /// <summary>
    /// Zeroing the timer makes the next CheckNetAvaliable call do a real check, so a non-empty URL
    /// on a reachable network turns the flag on at once. Null turns it off without a check.
    /// </summary>
    public void SetUrl(string linkUrl)
    {
        serverURL = linkUrl;
        if (serverURL == null)
            isNetAvaliable = false;
        else
        {
            checkNetTimer = 0;
            CheckNetAvaliable();
        }
    }

    float checkNetTimer = 0;
    public static bool isNetAvaliable = false;
    /// <summary>
    /// Re-checks at most every CHECK_NET_INTERVAL seconds and returns the cached flag in between.
    /// Going unreachable shows the notice. Coming back needs a non-empty URL as well as
    /// reachability, and it delays the first heartbeat by HEARTBEAT_TIME. Inside this method only
    /// lost reachability clears the flag.
    /// </summary>
    bool CheckNetAvaliable()
    {
        if (checkNetTimer < Time.realtimeSinceStartup)
        {
            checkNetTimer = Time.realtimeSinceStartup + CHECK_NET_INTERVAL;
            if (isNetAvaliable)
            {
                if (Application.internetReachability == NetworkReachability.NotReachable)
                {
                    isNetAvaliable = false;
                    ShowNetInavaliable();
                    return isNetAvaliable;
                }
            }
            else
            {
                if (string.IsNullOrEmpty(serverURL) == false && Application.internetReachability != NetworkReachability.NotReachable)
                {
                    isNetAvaliable = true;
                    sendHeartbeatTime = Time.realtimeSinceStartup + HEARTBEAT_TIME;
                    return isNetAvaliable;
                }
            }
        }
        return isNetAvaliable;
    }

    public void ShowNetInavaliable()
    {
        // The notice appears only while the flag is off and DownloadManager reports NET_ERROR.
        if (isNetAvaliable == false && DownloadManager.state == DownloadManager.DownloadState.NET_ERROR)
        {
            MUtils.ShowNotice(StormLocalization.Get("NO_network"), gameObject, "ShowNetInavaliable", string.Empty, string.Empty, string.Empty);
        }
    }

    /// <summary>
    /// The first in-flight writer with sendException opens the reconnect panel and returns, leaving
    /// the loading indicator as it was. Otherwise the indicator is shown exactly when some
    /// in-flight or queued writer has msgNeedShowLoading.
    /// </summary>
    static void UpdateShowLoadingUI()
    {
        bool show = false;
        foreach (MsgWriter m in waitForCallbackList)
        {
            if (m.sendException)
            {
                UIReconnectPanel.OpenReconnectPanel(StormLocalization.Get("NetworkDisConnected_ClickToConnect"));
                return;
            }
            if (m.msgNeedShowLoading)
                show = true;
        }
        foreach (MsgWriter m in waitForSendQueue)
        {
            if (m.msgNeedShowLoading)
                show = true;
        }
        ShowFlowerPanel(show);
    }

    static void ShowFlowerPanel(bool show)
    {
        if (show)
        {
            if (UIPanelManagerGlobal.GetInstance().flowerPanel.gameObject.activeInHierarchy == false)
            {
                UIPanelManagerGlobal.GetInstance().flowerPanel.gameObject.SetActive(true);
            }
        }
        else
            UIPanelManagerGlobal.GetInstance().flowerPanel.gameObject.SetActive(false);
    }

    public static BytesWriter bytesWriter = new BytesWriter();
    //取得异步批量请求消息
    public static byte[] GetAyncRequestMsg(MsgWriter msg)
    {
        // Builds the body from the writer's bytes followed by a trailer: a ushort size, the short
        // 13000, an int count, each pending serial ID as a short, and a confirm field. Clearing
        // first matters because bytesWriter is shared by all calls.
        bytesWriter.ClearStream();

        bytesWriter.Write(msg.ms);

        // size counts the trailer bytes after itself. With three pending IDs on a first send: 2 +
        // 4 + 6 + 2 = 14 = 6 + 3*2 + 2. A resend writes two shorts instead of one, so it gives 16.
        ushort size;
        // StartSendMessage raises sendTimes before the body is built, so a first send sees 1 and
        // only resends carry the confirm field.
        if (msg.sendTimes > 1)      //有确认数据
            size = (ushort)(6 + requestBeanLst.Count * 2 + 4);
        else
            size = (ushort)(6 + requestBeanLst.Count * 2 + 2);

        bytesWriter.writeUShort(size);
        bytesWriter.writeShort(13000);

        bytesWriter.writeInt(requestBeanLst.Count);
        // Hashtable key order is unspecified, so the IDs are not written in serial order.
        foreach (short serialID in requestBeanLst.Keys)
            bytesWriter.writeShort(serialID);

        if (msg.sendTimes > 1)                            //设置了发送确认标志
        {
            bytesWriter.writeShort(2);
            bytesWriter.writeShort(msg.sendTimes);        //发送第几次
        }
        else bytesWriter.writeShort(0x00);               //不设置发送确认标志

        bytesWriter.Flush();

        byte[] sendBytes;
        if (NET_MESSAGE_COMPRESS)                		  //压缩数据
        {
            // GetBuffer avoids a copy but can be longer than the data, so the stream length is
            // passed explicitly.
            sendBytes = DataHelper.compress(bytesWriter.ms.GetBuffer(), (int)bytesWriter.ms.Length);
            TDDebug.LogNet("压缩，数据长度 " + (long)bytesWriter.ms.Length + "->" + sendBytes.Length, DebugLevel.Detail);
            // The (byte) cast keeps only the low byte of the serial ID, so serial 300 gives 44.
            if (NET_MESSAGE_ENCODE == true)
                sendBytes = DataHelper.Encode(sendBytes, sendBytes.Length, (byte)msg.serialID);
        }
        else
        {
            if (NET_MESSAGE_ENCODE == true)
                sendBytes = DataHelper.Encode(bytesWriter.ms.GetBuffer(), (int)bytesWriter.ms.Length, (byte)msg.serialID);
            else
                sendBytes = bytesWriter.ms.ToArray();
        }
        return sendBytes;
    }

    public static int[] noWaitingMsgs = { 13609, 13706, 13708, 13406, 13404, 13301, 12200 };

    //发送网络包
    public static void SendPackage(MsgWriter msgWriter)
    {
        // Without a URL the message is dropped with no log. Loading-indicator messages are always
        // sent at once, however many are in flight; the rest are queued once SEND_MESSAGE_COUNT
        // writers await replies. The serial ID enters requestBeanLst before either path, so a
        // queued message's ID already rides in other requests' trailers.
        if (string.IsNullOrEmpty(serverURL))
            return;

        try
        {
            foreach (int _id in noWaitingMsgs)
            {
                if (_id == msgWriter.messageID)
                {
                    msgWriter.msgNeedShowLoading = false;
                    break;
                }
            }
            short _key = msgWriter.serialID;
            if (requestBeanLst.ContainsKey(msgWriter.serialID) == false)
                requestBeanLst.Add(msgWriter.serialID, _key);

            // The slot is reserved at call time, so ordered dispatch follows ascending serial IDs,
            // not the order in which replies arrive.
            if (Config.ANALYSIS_NET_MESSAGE_ORDERLY == true)
                AddWaitForConfirmSerialIDOrderly(msgWriter.serialID);

            if (msgWriter.msgNeedShowLoading)                     //有些协议链接的时候无须支持界面
            {
                if (waitForCallbackList.Count >= SEND_MESSAGE_COUNT_MAX) //尽可能的不超过两个，因为FLASH是多线程，同时发送问题出现
                    TDDebug.LogNet("同时发送消息数量=" + waitForCallbackList.Count, DebugLevel.Warning);

                if (isNetAvaliable == true && !UIReconnectPanel.panelIsOpen)
                    ShowFlowerPanel(true);
            }
            else
            {
                if (waitForCallbackList.Count >= SEND_MESSAGE_COUNT)  //尽可能的不超过两个，因为FLASH是多线程，同时发送问题出现
                {
                    waitForSendQueue.Enqueue(msgWriter);
                    return;
                }
            }

            //直接发送
            waitForCallbackList.Add(msgWriter);
            // When instance is still null the exception is only logged, and the writer has already
            // been added to requestBeanLst and waitForCallbackList.
            instance.StartSendMessage(msgWriter);
        }
        catch (Exception e)
        {
            Debug.LogError(e.ToString());
        }
    }

    //更新发送超时消息
    void UpdateSendTimeout()
    {
        // Resends at most one timed-out writer per frame, breaking out after it. A writer sent at
        // t=0 is resent after 5 s (count 2), then after another 10 s (count 3), and flagged 15 s
        // after that.
        foreach (MsgWriter m in waitForCallbackList)
        {
            if (Time.realtimeSinceStartup - m.sendRealtime > SEND_MESSAGE_TIMEOUT * m.sendTimes)
            {
                if (m.sendTimes >= SEND_MESSAGE_FAIL_TIMES_RETURN_LOGIN)
                {
                    m.sendException = true;
                }
                else
                {
                    TDDebug.LogNet("超时，流水号=" + m.serialID + "，消息号=" + m.messageID + "，重发=" + m.sendTimes, DebugLevel.Info);
                    StartSendMessage(m);
                    break;
                }
            }
        }
    }

    //更新发送网络包
    void UpdateSendPackage()
    {
        // Moves at most one queued writer per frame into the in-flight list, and only while fewer
        // than SEND_MESSAGE_COUNT are in flight. A heartbeat is considered only when the queue is
        // empty.
        if (waitForSendQueue.Count > 0)   //发送队列中有消息
        {
            if (waitForCallbackList.Count >= SEND_MESSAGE_COUNT) //尽可能的不超过两个，因为FLASH是多线程，同时发送问题出现
                return;
            MsgWriter msg = waitForSendQueue.Dequeue() as MsgWriter;
            waitForCallbackList.Add(msg);
            StartSendMessage(msg);
        }
        else if (sendHeartbeatTime < Time.realtimeSinceStartup)
            SendHeartbeat();
    }

    //重新发送以前没有发送成功的包
    public static void ResendExceptionPackage()
    {
        // StartSendMessage clears the flag and raises sendTimes, so a writer flagged after its
        // third send goes out here with count 4, waits 20 s, and is flagged again on timeout
        // rather than resent.
        foreach (MsgWriter w in waitForCallbackList)
        {
            if (w.sendException)
            {
                TDDebug.LogNet("==>>发送, 重新给服务器发消息，流水号 = " + w.serialID + "    消息号 = " + w.messageID, DebugLevel.Info);
                instance.StartSendMessage(w);
            }
        }
    }

    //发送心跳消息，主要用来不断获取系统时间
    void SendHeartbeat()
    {
        if (isNetAvaliable)
            SystemCGMessage.CG_Sys_GetTime(false);
    }

    /// <summary>
    /// Stamps the send time, clears the failure flag and counts the attempt before starting the
    /// coroutine, because the timeout check and GetAyncRequestMsg read these fields. An empty URL
    /// is logged, but the coroutine still starts.
    /// </summary>
    void StartSendMessage(MsgWriter msg)
    {
        sendHeartbeatTime = Time.realtimeSinceStartup + HEARTBEAT_TIME;
        msg.sendRealtime = Time.realtimeSinceStartup;
        msg.sendException = false;
        msg.sendTimes++;

        if (string.IsNullOrEmpty(serverURL))
        {
            Debug.LogError("serverURL is null");
        }
        StartCoroutine(DoSendMessage(serverURL, msg, ReceiveMsgFromServer));
    }

    /**
    * 目的是为了有序的发包，将流水号插入渐增有序列表
    * @param data 数据
    */
    static void AddWaitForConfirmSerialIDOrderly(Int16 data)
    {
        // Keeps the list ascending, and an equal value goes before existing equal ones. Inserting
        // 7 into [3, 5, 9]: it is neither at most 3 nor at least 9, so the walk stops at 9, giving
        // [3, 5, 7, 9].
        if (waitForConfirmSerialIDLst.Count == 0) //在等待流水号列表中添加第一个数据
        {
            waitForConfirmSerialIDLst.AddFirst(data);
            return;
        }
        //小于等于表头的数据
        if (data <= waitForConfirmSerialIDLst.First.Value)
        {
            waitForConfirmSerialIDLst.AddFirst(data);
            return;
        }

        //大于等于表尾的数据
        if (data >= waitForConfirmSerialIDLst.Last.Value)
        {
            waitForConfirmSerialIDLst.AddLast(data);
            return;
        }
        //在中间插入
        for (LinkedListNode<short> itr = waitForConfirmSerialIDLst.First; itr != null; itr = itr.Next)
        {
            if (data <= itr.Value)
            {
                waitForConfirmSerialIDLst.AddBefore(itr, data);
                return;
            }
        }
    }
    //将异步批量请求中的包从请求列表中删除
    public static void RemoveRequestBeanFromList(GC_Aync_Request_Msg msg)
    {
        // Drops each listed serial ID from requestBeanLst so that later trailers stop carrying it.
        // Unknown IDs, a null message and a null list are ignored.
        if (msg == null || msg.requestIdList == null)
            return;
        foreach (short item in msg.requestIdList)
        {
            if (requestBeanLst.ContainsKey(item))
                requestBeanLst.Remove(item);
        }
    }

    static long RemainingBytes()
    {
        return memStream.Length - memStream.Position;
    }

    //接收数据
    public static void ReceiveMsgFromServer(byte[] data)
    {
        // Reverses the send pipeline, then parses repeated blocks: a short serial ID, a one-byte
        // message count, and per message a ushort length that includes its own four header bytes,
        // a short message ID and the content. A length of 10 gives 6 content bytes; a length of 4
        // leaves content null.
        try
        {
            if (data == null || data.Length == 0)
            {
                TDDebug.LogNet("解压，数据长度=0", DebugLevel.Error);
                return;
            }

            if (NET_MESSAGE_ENCODE == true)
                data = DataHelper.Decode(data, data.Length);

            if (NET_MESSAGE_COMPRESS == true)                  //解压缩
            {
                TDDebug.LogNet("解压，数据长度=" + data.Length, DebugLevel.Detail);
                byte[] arry = DataHelper.uncompress(data, data.Length);
                if (arry == null)
                {
                    TDDebug.LogNet(string.Format("解压，数据长度={0}，失败。Data={1}", data.Length, BitConverter.ToString(data)), DebugLevel.Error);
                    return;
                }

                data = arry;
            }

            // memStream is empty here because every call ends by truncating it, so the data lands
            // at offset 0.
            memStream.Seek(0, SeekOrigin.End);
            memStream.Write(data, 0, data.Length);
            memStream.Seek(0, SeekOrigin.Begin);
            while (RemainingBytes() >= 2)
            {
                Int16 serialID = Converter.ReadShort(reader);
                ReceiveMessage recMsg = new ReceiveMessage();
                recMsg.serialID = serialID;

                // The writer leaves the in-flight list before its messages are parsed. A serial ID
                // with no waiting writer discards that block and every block after it.
                if (RemoveFromWaitList(serialID, data.Length) == false) //将发送的消息从列表剔除
                {
                    memStream.SetLength(0);
                    return;
                }

                if (RemainingBytes() >= 1)
                {
                    Int16 msgCount = Converter.ReadByte(reader);
                    for (int i = 0; i < msgCount; ++i)
                    {
                        if (RemainingBytes() >= 4)
                        {
                            int contentLen = Converter.ReadUShort(reader) - 4;

                            Int16 msgID = Converter.ReadShort(reader);
                            Message msg = new Message();
                            msg.messageID = msgID;

                            if (contentLen > 0)
                                msg.content = reader.ReadBytes(contentLen);

                            recMsg.msgs.Add(msg);
                        }
                        else
                        {
                            TDDebug.LogNet("异常，流水号=" + serialID + " 长度=" + data.Length, DebugLevel.Error);
                            break;
                        }
                    }
                }
                else
                {
                    TDDebug.LogNet("异常，流水号=" + serialID + " 长度=" + data.Length, DebugLevel.Error);
                }
                // Truncated blocks are queued too, holding the messages read so far.
                receivedMsgList.Add(recMsg);
            }
        }
        catch (Exception e)
        {
            Debug.LogError(e.ToString());
        }
        finally
        {
            memStream.SetLength(0);
        }
    }

    /// <summary>
    /// Takes the first in-flight writer with this serial ID, records its delay, releases it and
    /// removes it. Returning right after Remove stops the foreach from going on over the changed
    /// list.
    /// </summary>
    static bool RemoveFromWaitList(Int16 serialID, int len)
    {
        foreach (MsgWriter m in waitForCallbackList)
        {
            if (m.serialID == serialID)
            {
                ProcessTime(m);
                m.Release();
                waitForCallbackList.Remove(m);
                TDDebug.LogNet("<<==收到，流水号=" + serialID + " 长度=" + len + " 耗时=" + (Time.realtimeSinceStartup - m.sendRealtime), DebugLevel.Detail);
                return true;
            }
        }
        TDDebug.LogNet("<<==收到，流水号=" + serialID + " 长度=" + len + "，在消息列表中不存在。", DebugLevel.Warning);
        return false;
    }

    /// <summary>
    /// Delay runs from when the body was built to now, in SystemDataCenter.Now units, and the
    /// smallest delay seen is kept. A writer is reported when its delay exceeds sendmsgtimeGap
    /// raised to at least 1000: with a gap of 300, a delay of 1500 is reported and 800 is not.
    /// </summary>
    private static void ProcessTime(MsgWriter msg)
    {
        long currentTime = SystemDataCenter.Now();
        long delay = currentTime - msg.sendTimeOnserverTime;
        if (delay < SystemDataCenter.minProcessTime)
        {
            SystemDataCenter.minProcessTime = delay;
        }
        int maxDelay = constantTemplateVODataCenter.GetTemplateVO(1, true).sendmsgtimeGap;
        if (maxDelay < 1000)
        {
            maxDelay = 1000;
        }
        if (delay > maxDelay)
        {
            Main.GetInstance().SendMsgHandlerUrl(msg, currentTime, receiveServerTime);
        }
    }

    /// <summary>
    /// In ordered mode only the block whose serial ID heads waitForConfirmSerialIDLst is
    /// dispatched, at most one per frame. Other blocks wait until the head arrives, and an empty
    /// confirm list leaves them all waiting. Otherwise every block is dispatched in arrival order.
    /// </summary>
    static void AnalysisAllMsgs()
    {
        if (Config.ANALYSIS_NET_MESSAGE_ORDERLY)
        {
            if (waitForConfirmSerialIDLst.First == null)
            {
                Debug.LogError("AnalysisMsg: 流水号等待确认列表为空。");
                return;
            }
            ReceiveMessage recMsg = null;
            for (int i = 0; i < receivedMsgList.Count; i++)
            {
                if (receivedMsgList[i].serialID == waitForConfirmSerialIDLst.First.Value)
                {
                    waitForConfirmSerialIDLst.RemoveFirst();
                    recMsg = receivedMsgList[i];
                    receivedMsgList.RemoveAt(i);
                    AnalysisMsg(recMsg);
                    return;
                }
            }
            TDDebug.LogNet("****解析，正在等待流水号=" + waitForConfirmSerialIDLst.First.Value, DebugLevel.Detail);
        }
        else
        {
            while (receivedMsgList.Count > 0)
            {
                ReceiveMessage recMsg = receivedMsgList[0];
                receivedMsgList.RemoveAt(0);
                if (recMsg == null)
                {
                    Debug.LogError("****解析，ReceiveMessage == null");
                    continue;
                }
                AnalysisMsg(recMsg);
            }
        }
    }

    /// <summary>
    /// Gives each message's content, wrapped in a new MsgReader, to the handler registered for its
    /// ID. Each call has its own catch, so one failing handler does not stop the rest of the block.
    /// A registered null handler is skipped but still logged as parsed.
    /// </summary>
    private static void AnalysisMsg(ReceiveMessage recMsg)
    {
        for (int i = 0; i < recMsg.msgs.Count; i++)
        {
            
            Message msg = recMsg.msgs[i];
            
            if (msg == null)
            {
               
                Debug.LogError("****解析(" + i + ")，Message == null");
                continue;
            }
            try
            {
                if (GCMessage.dicMessageMethod.ContainsKey(msg.messageID))
                {
                    if (GCMessage.dicMessageMethod[msg.messageID] != null)
                    {
                        MsgReader reader = new MsgReader(msg.content);
                        GCMessage.dicMessageMethod[msg.messageID](reader);

                    }
                    TDDebug.LogNet("****解析，流水号=" + recMsg.serialID + "(" + i + ")，消息号=" + msg.messageID, DebugLevel.Info);
                }
                else
                {
                   
                    TDDebug.LogNet("****解析，流水号=" + recMsg.serialID + "(" + i + ")，消息号=" + msg.messageID + "，未找到消息处理方法。", DebugLevel.Error);
                }
            }
            catch (Exception e)
            {
                
                Debug.LogException(e);
            }
          
        }
    }

    /// <summary>
    /// With saveSession the old Cookie header is removed first, so POSTs sent in the meantime carry
    /// no session cookie until GET stores the new one.
    /// </summary>
    public void StartNewCoroutine(string url, RequestServerCallBack callBack = null, bool saveSession = false)
    {
        if (saveSession && heads != null && heads.ContainsKey("Cookie"))
        {
            heads.Remove("Cookie");
        }
        StartCoroutine(GET(url, callBack, saveSession));
    }
    //get方法
    public IEnumerator GET(string url, RequestServerCallBack callBack, bool saveSession = false)
    {
        // Sends a plain GET without the heads headers. On error the callback is skipped, a notice
        // appears only with saveSession, and forceInputPanel is always hidden. On success with
        // saveSession the SET-COOKIE value becomes the Cookie header for later POSTs.
        TDDebug.LogNet("GET，url=" + url, DebugLevel.Info);
        WWW www = new WWW(url);
        yield return www;
        if (!string.IsNullOrEmpty(www.error))
        {
            if (saveSession)
            {
                MUtils.ShowNotice(StormLocalization.Get("Connect_server_Fail"), null, string.Empty, string.Empty, string.Empty, string.Empty);
            }
            Debug.LogError("URL =" + www.url + " error is :" + www.error);
            UIPanelManagerGlobal.GetInstance().forceInputPanel.gameObject.SetActive(false);
        }
        else
        {
            if (saveSession)
            {
                if (www.responseHeaders.ContainsKey("SET-COOKIE"))
                {
                    string surveySession = www.responseHeaders["SET-COOKIE"];
                    // Only the part before the first ';' is kept. A header with no ';' is
                    // kept whole.
                    int semicolonIndex = surveySession.IndexOf(";");
                    string jsessionId = semicolonIndex < 0 ? surveySession : surveySession.Substring(0, semicolonIndex);
                    if (!heads.ContainsKey("Cookie"))
                    {
                        heads.Add("Cookie", jsessionId);
                    }
                    else
                    {
                        heads["Cookie"] = jsessionId;
                    }
                }
                else
                {
                    Debug.Log("jsessionId is null!!!!!!!!!!!!");
                }
            }
            if (callBack != null)
            {
                callBack(www.text);
            }
        }
    }

    /// <summary>
    /// Builds the body when the coroutine starts and stamps sendTimeOnserverTime for ProcessTime. A
    /// WWW error only sets sendException, which leaves the writer in flight so that
    /// UpdateShowLoadingUI opens the reconnect panel. A finished reply records receiveServerTime
    /// and goes to callBack, which StartSendMessage sets to ReceiveMsgFromServer.
    /// </summary>
    public IEnumerator DoSendMessage(string url, MsgWriter msg, RequestServerByteCallBack callBack)
    {
        TDDebug.LogNet("==>>发送，流水号=" + msg.serialID + " 消息号=" + msg.messageID + " 长度=" + msg.ms.Length, DebugLevel.Info);
        byte[] sendBytes = GetAyncRequestMsg(msg);
        msg.sendTimeOnserverTime = SystemDataCenter.Now();
        WWW www = new WWW(url, sendBytes, heads);
        yield return www;
        if (!string.IsNullOrEmpty(www.error))
        {
            msg.sendException = true;
            Debug.LogError("URL=" + www.url + " Error:" + www.error + " Content:" + www.bytes.Length);
        }
        else if (www.isDone)
        {
            receiveServerTime = SystemDataCenter.Now();
            if (callBack != null)
            {
                callBack(www.bytes);
            }
        }
        else
        {
            TDDebug.LogNet("WWW 还未加载完成", DebugLevel.Error);
        }
    }
}
