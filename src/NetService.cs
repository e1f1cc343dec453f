/*
 * Carries game messages to the server over HTTP POST and dispatches the replies. MsgWriter hands
 * each outgoing message to SendPackage, which records its serial ID and either starts a send
 * coroutine or queues it. DoSendMessage packs the message with GetAyncRequestMsg, posts it and
 * feeds the reply to ReceiveMsgFromServer, which splits the reply per serial ID and matches each
 * block to its in-flight MsgWriter. Update retries timed-out sends, drains the queue, drives the
 * loading and reconnect UI, and passes parsed replies to GCMessage.dicMessageMethod handlers. All
 * queues are static, while coroutines run on the instance set in Awake.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(RegisterService))]
public class NetService : MonoBehaviour
{
    /// <summary>
    /// A message times out after this value times its send count in seconds: 5s after the first
    /// send, 10s after the second, 15s after the third.
    /// </summary>
    public const float SEND_MESSAGE_TIMEOUT = 5f;
    /// <summary>
    /// Seconds without any send before UpdateSendPackage issues a heartbeat; each send pushes the
    /// deadline forward again.
    /// </summary>
    public const float HEARTBEAT_TIME = 300f;
    public const int SEND_MESSAGE_COUNT = 2;
    public const int SEND_MESSAGE_COUNT_MAX = 4;
    /// <summary>
    /// Once a message has been sent this many times, a further timeout flags sendException instead
    /// of resending, and that flag opens the reconnect panel.
    /// </summary>
    public const int SEND_MESSAGE_FAIL_TIMES_RETURN_LOGIN = 3;
    /// <summary>
    /// Sending compresses and then encodes; receiving decodes and then decompresses, so both
    /// directions depend on the same two flags.
    /// </summary>
    public static bool NET_MESSAGE_COMPRESS = true;
    public static bool NET_MESSAGE_ENCODE = true;
    /// <summary>
    /// Holds MsgWriters that skip the loading indicator and were deferred because two or more sends
    /// were already in flight.
    /// </summary>
    private static Queue waitForSendQueue = new Queue();
    /// <summary>
    /// MsgWriters that have been sent but not yet answered; RemoveFromWaitList takes one out when a
    /// reply with its serial ID arrives.
    /// </summary>
    private static List<MsgWriter> waitForCallbackList = new List<MsgWriter>();
    /// <summary>
    /// Parsed reply blocks waiting for Update to dispatch them.
    /// </summary>
    private static List<ReceiveMessage> receivedMsgList = new List<ReceiveMessage>();
    /// <summary>
    /// Serial IDs kept in ascending order, used only when Config.ANALYSIS_NET_MESSAGE_ORDERLY is
    /// set, so that replies are handled in serial order.
    /// </summary>
    private static LinkedList<short> waitForConfirmSerialIDLst = new LinkedList<short>();
    /// <summary>
    /// Keyed and valued by the boxed short serial ID. Every outgoing packet lists all its keys
    /// until RemoveRequestBeanFromList drops the ones the server reports.
    /// </summary>
    public static Hashtable requestBeanLst = new Hashtable();
    /// <summary>
    /// Scratch buffer for parsing one reply; ReceiveMsgFromServer empties it on every exit.
    /// </summary>
    private static MemoryStream memStream = new MemoryStream();
    private static BinaryReader reader = new BinaryReader(memStream);
    private static string serverURL = null;
    public static float sendHeartbeatTime;
    public static NetService instance;
    public static bool isNetAvaliable = false;
    private const float CHECK_NET_INTERVAL = 2f;
    private float checkNetTimer;
    private static long receiveServerTime;
    private static RequestBytesCallBack bytesCallBack;
    /// <summary>
    /// Message IDs that never show the loading indicator, which also puts them under the
    /// two-in-flight limit in SendPackage.
    /// </summary>
    public static int[] noWaitingMsgs = new int[]
    {
        13609,13706,13708,13406,13404,13301,12200
    };
    /// <summary>
    /// Shared by every packet build; GetAyncRequestMsg clears it first, so it holds one packet at a
    /// time.
    /// </summary>
    public static BytesWriter bytesWriter = new BytesWriter();
    /// <summary>
    /// Sent as request headers with every POST; GET may add a Cookie taken from a response.
    /// </summary>
    public Dictionary<string, string> heads = new Dictionary<string, string>();

    private class Message
    {
        public byte[] content;
        public short messageID;
    }

    /// <summary>
    /// One reply block: a serial ID and the messages it carried, in order.
    /// </summary>
    private class ReceiveMessage
    {
        public List<Message> msgs;
        public short serialID;

        public ReceiveMessage()
        {
            this.msgs = new List<Message>();
        }
    }

    /// <summary>
    /// Must run before any send, because SendPackage and ClearAllData use instance and MsgWriter's
    /// sends are routed to SendPackage here.
    /// </summary>
    private void Awake()
    {
        NetService.instance = this;
        MsgWriter.packageSender = NetService.SendPackage;
        this.heads.Add("Connection", "close");
        this.heads.Add("enctype", "multipart/form-data");
        MsgWriter.serialNumber = 0;
    }

    private void OnDestroy()
    {
        NetService.instance = null;
    }

    /// <summary>
    /// Drops every pending send, reply and serial ID, and sets the URL to null, so the network
    /// counts as unavailable until SetUrl gets a URL again.
    /// </summary>
    public static void ClearAllData()
    {
        NetService.waitForConfirmSerialIDLst.Clear();
        NetService.receivedMsgList.Clear();
        NetService.requestBeanLst.Clear();
        NetService.waitForSendQueue.Clear();
        NetService.waitForCallbackList.Clear();
        NetService.memStream.SetLength(0L);
        NetService.instance.SetUrl(null);
        MsgWriter.serialNumber = 0;
    }

    /// <summary>
    /// Timeouts, the send queue and the loading UI pause while the reconnect panel is open. Replies
    /// are dispatched only while the network is reported available; otherwise they stay in
    /// receivedMsgList.
    /// </summary>
    private void Update()
    {
        if (!UIReconnectPanel.panelIsOpen)
        {
            this.UpdateSendTimeout();
            this.UpdateSendPackage();
            NetService.UpdateShowLoadingUI();
        }
        if (!this.CheckNetAvaliable())
        {
            return;
        }
        if (NetService.receivedMsgList.Count > 0)
        {
            NetService.AnalysisAllMsgs();
        }
    }

    /// <summary>
    /// Resetting the timer makes CheckNetAvaliable poll at once instead of waiting out the
    /// two-second interval.
    /// </summary>
    public void SetUrl(string linkUrl)
    {
        NetService.serverURL = linkUrl;
        if (NetService.serverURL == null)
        {
            NetService.isNetAvaliable = false;
            return;
        }
        this.checkNetTimer = 0f;
        this.CheckNetAvaliable();
    }

    /// <summary>
    /// Polls reachability at most once every two seconds of real time and returns the cached flag
    /// in between. The flag turns true only with a non-empty URL and a reachable network, which
    /// also restarts the heartbeat deadline; it turns false when reachability drops.
    /// </summary>
    private bool CheckNetAvaliable()
    {
        if (this.checkNetTimer < Time.realtimeSinceStartup)
        {
            this.checkNetTimer = Time.realtimeSinceStartup + CHECK_NET_INTERVAL;
            if (NetService.isNetAvaliable)
            {
                if (Application.internetReachability == NetworkReachability.NotReachable)
                {
                    NetService.isNetAvaliable = false;
                    this.ShowNetInavaliable();
                    return false;
                }
            }
            else
            {
                if (!string.IsNullOrEmpty(NetService.serverURL))
                {
                    if (Application.internetReachability != NetworkReachability.NotReachable)
                    {
                        NetService.isNetAvaliable = true;
                        NetService.sendHeartbeatTime = Time.realtimeSinceStartup + HEARTBEAT_TIME;
                        return true;
                    }
                }
            }
        }
        return NetService.isNetAvaliable;
    }

    public void ShowNetInavaliable()
    {
        if (!NetService.isNetAvaliable)
        {
            // The notice is shown only when the download manager's state equals 1220.
            if (DownloadManager.state == 1220)
            {
                MUtils.ShowNotice(StormLocalization.Get("NO_network"), base.gameObject, "ShowNetInavaliable", string.Empty, string.Empty, string.Empty);
            }
        }
    }

    /// <summary>
    /// If any in-flight message has sendException set, this opens the reconnect panel and leaves
    /// the loading indicator as it is. Otherwise the indicator shows while any in-flight or queued
    /// message wants it.
    /// </summary>
    private static void UpdateShowLoadingUI()
    {
        bool showLoading = false;
        foreach (MsgWriter current in NetService.waitForCallbackList)
        {
            if (current.sendException)
            {
                UIReconnectPanel.OpenReconnectPanel(StormLocalization.Get("NetworkDisConnected_ClickToConnect"));
                return;
            }
            if (current.msgNeedShowLoading)
            {
                showLoading = true;
            }
        }
        foreach (MsgWriter queued in NetService.waitForSendQueue)
        {
            if (queued.msgNeedShowLoading)
            {
                showLoading = true;
            }
        }
        NetService.ShowFlowerPanel(showLoading);
    }

    private static void ShowFlowerPanel(bool show)
    {
        // Skips the call when the indicator already matches, since this runs every frame.
        if (show == UIPanelManagerGlobal.isFlower)
        {
            return;
        }
        if (show)
        {
            UIPanelManagerGlobal.ShowFlower();
        }
        else
        {
            UIPanelManagerGlobal.HideFlower();
        }
    }

    /// <summary>
    /// Appends a trailer after the message body: a ushort length, the short 13000, an int count,
    /// one short per pending serial ID, then either 2 and the send count on a resend or 0 on a
    /// first send. The length excludes its own two bytes. With two pending IDs on a first send it
    /// is 6+4+2 = 12, while the trailer takes 14 bytes.
    /// </summary>
    public static byte[] GetAyncRequestMsg(MsgWriter msg)
    {
        NetService.bytesWriter.ClearStream();
        NetService.bytesWriter.Write(msg.ms);
        ushort length;
        if (msg.sendTimes > 1)
        {
            length = (ushort)(6 + NetService.requestBeanLst.Count * 2 + 4);
        }
        else
        {
            length = (ushort)(6 + NetService.requestBeanLst.Count * 2 + 2);
        }
        NetService.bytesWriter.writeUShort(length);
        NetService.bytesWriter.writeShort(13000);
        NetService.bytesWriter.writeInt(NetService.requestBeanLst.Count);
        foreach (object current in NetService.requestBeanLst.Keys)
        {
            NetService.bytesWriter.writeShort((short)current);
        }
        if (msg.sendTimes > 1)
        {
            NetService.bytesWriter.writeShort(2);
            NetService.bytesWriter.writeShort((short)msg.sendTimes);
        }
        else
        {
            NetService.bytesWriter.writeShort(0);
        }
        NetService.bytesWriter.Flush();
        byte[] bytes;
        if (NetService.NET_MESSAGE_COMPRESS)
        {
            // GetBuffer can be longer than the written data, so the real length is passed
            // explicitly; ToArray below copies just that length.
            bytes = DataHelper.compress(NetService.bytesWriter.ms.GetBuffer(), (int)NetService.bytesWriter.ms.Length);
            TDDebug.LogNet(string.Concat(new object[]
            {
            "压缩，数据长度 ",
            NetService.bytesWriter.ms.Length,
            "->",
            bytes.Length
            }), DebugLevel.Detail);
            if (NetService.NET_MESSAGE_ENCODE)
            {
                // The key is the low byte of the serial ID, so serial 300 encodes with 44.
                bytes = DataHelper.Encode(bytes, bytes.Length, (byte)msg.serialID);
            }
        }
        else
        {
            if (NetService.NET_MESSAGE_ENCODE)
            {
                bytes = DataHelper.Encode(NetService.bytesWriter.ms.GetBuffer(), (int)NetService.bytesWriter.ms.Length, (byte)msg.serialID);
            }
            else
            {
                bytes = NetService.bytesWriter.ms.ToArray();
            }
        }
        return bytes;
    }

    /// <summary>
    /// With no server URL set the message is neither sent nor queued.
    /// </summary>
    public static void SendPackage(MsgWriter msgWriter)
    {
        if (string.IsNullOrEmpty(NetService.serverURL))
        {
            return;
        }
        try
        {
            int[] noWaitingIds = NetService.noWaitingMsgs;
            for (int i = 0; i < noWaitingIds.Length; i++)
            {
                int noWaitingId = noWaitingIds[i];
                if (noWaitingId == msgWriter.messageID)
                {
                    msgWriter.msgNeedShowLoading = false;
                    break;
                }
            }
            short value = msgWriter.serialID;
            // A serial ID stays in requestBeanLst across resends, so it is added only once.
            if (!NetService.requestBeanLst.ContainsKey(msgWriter.serialID))
            {
                NetService.requestBeanLst.Add(msgWriter.serialID, value);
            }
            if (Config.ANALYSIS_NET_MESSAGE_ORDERLY)
            {
                NetService.AddWaitForConfirmSerialIDOrderly(msgWriter.serialID);
            }
            // Messages that show loading are sent at once, with a warning from four in flight. The
            // others wait in the queue while two or more are in flight.
            if (msgWriter.msgNeedShowLoading)
            {
                if (NetService.waitForCallbackList.Count >= 4)
                {
                    TDDebug.LogNet("同时发送消息数量=" + NetService.waitForCallbackList.Count, DebugLevel.Warning);
                }
                if (NetService.isNetAvaliable && !UIReconnectPanel.panelIsOpen)
                {
                    NetService.ShowFlowerPanel(true);
                }
            }
            else
            {
                if (NetService.waitForCallbackList.Count >= 2)
                {
                    NetService.waitForSendQueue.Enqueue(msgWriter);
                    return;
                }
            }
            NetService.waitForCallbackList.Add(msgWriter);
            NetService.instance.StartSendMessage(msgWriter);
        }
        catch (Exception ex)
        {
            Debug.LogError(ex.ToString());
        }
    }

    /// <summary>
    /// Resends at most one timed-out message per frame. Messages already at the send limit are only
    /// flagged, and the loop keeps checking the rest. Example: sent at 0s, resent after 5s, resent
    /// again 10s later, then flagged once 15s pass after the third send.
    /// </summary>
    private void UpdateSendTimeout()
    {
        foreach (MsgWriter current in NetService.waitForCallbackList)
        {
            if (Time.realtimeSinceStartup - current.sendRealtime > SEND_MESSAGE_TIMEOUT * current.sendTimes)
            {
                if (current.sendTimes >= SEND_MESSAGE_FAIL_TIMES_RETURN_LOGIN)
                {
                    current.sendException = true;
                }
                else
                {
                    TDDebug.LogNet(string.Concat(new object[]
                    {
                    "超时，流水号=",
                    current.serialID,
                    "，消息号=",
                    current.messageID,
                    "，重发=",
                    current.sendTimes
                    }), DebugLevel.Info);
                    this.StartSendMessage(current);
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Moves at most one queued message into flight per frame, and only while fewer than two are in
    /// flight. A heartbeat is considered only when the queue is empty.
    /// </summary>
    private void UpdateSendPackage()
    {
        if (NetService.waitForSendQueue.Count > 0)
        {
            if (NetService.waitForCallbackList.Count >= 2)
            {
                return;
            }
            MsgWriter msgWriter = NetService.waitForSendQueue.Dequeue() as MsgWriter;
            NetService.waitForCallbackList.Add(msgWriter);
            this.StartSendMessage(msgWriter);
            return;
        }
        else
        {
            if (NetService.sendHeartbeatTime < Time.realtimeSinceStartup)
            {
                this.SendHeartbeat();
            }
        }
    }

    /// <summary>
    /// Clears the flag and resends each flagged message, raising its send count each time.
    /// StartSendMessage leaves the list unchanged while this loop iterates over it.
    /// </summary>
    public static void ResendExceptionPackage()
    {
        foreach (MsgWriter current in NetService.waitForCallbackList)
        {
            if (current.sendException)
            {
                TDDebug.LogNet(string.Concat(new object[]
                {
                "==>>发送, 重新给服务器发消息，流水号 = ",
                current.serialID,
                "    消息号 = ",
                current.messageID
                }), DebugLevel.Info);
                NetService.instance.StartSendMessage(current);
            }
        }
    }

    /// <summary>
    /// While the network is down the deadline is not moved, so UpdateSendPackage calls this again
    /// every frame.
    /// </summary>
    private void SendHeartbeat()
    {
        if (NetService.isNetAvaliable)
        {
            SystemCGMessage.CG_Sys_GetTime(false);
        }
    }

    /// <summary>
    /// Each attempt restarts the timeout clock and the heartbeat deadline, and raises sendTimes,
    /// which GetAyncRequestMsg reads to mark resends.
    /// </summary>
    private void StartSendMessage(MsgWriter msg)
    {
        NetService.sendHeartbeatTime = Time.realtimeSinceStartup + HEARTBEAT_TIME;
        msg.sendRealtime = Time.realtimeSinceStartup;
        msg.sendException = false;
        msg.sendTimes++;
        if (string.IsNullOrEmpty(NetService.serverURL))
        {
            Debug.LogError("serverURL is null");
        }
        base.StartCoroutine(this.DoSendMessage(NetService.serverURL, msg, new RequestBytesCallBack(NetService.ReceiveMsgFromServer)));
    }

    /// <summary>
    /// Inserts while keeping ascending order, placing an equal value before existing ones.
    /// Inserting 7 into [3,5,9] walks to 9 and yields [3,5,7,9].
    /// </summary>
    private static void AddWaitForConfirmSerialIDOrderly(short data)
    {
        if (NetService.waitForConfirmSerialIDLst.Count == 0)
        {
            NetService.waitForConfirmSerialIDLst.AddFirst(data);
            return;
        }
        if (data <= NetService.waitForConfirmSerialIDLst.First.Value)
        {
            NetService.waitForConfirmSerialIDLst.AddFirst(data);
            return;
        }
        if (data >= NetService.waitForConfirmSerialIDLst.Last.Value)
        {
            NetService.waitForConfirmSerialIDLst.AddLast(data);
            return;
        }
        LinkedListNode<short> linkedListNode = NetService.waitForConfirmSerialIDLst.First;
        while (linkedListNode != null)
        {
            if (data <= linkedListNode.Value)
            {
                NetService.waitForConfirmSerialIDLst.AddBefore(linkedListNode, data);
                break;
            }
            linkedListNode = linkedListNode.Next;
        }
    }

    /// <summary>
    /// Takes the serial IDs the server lists in its reply; removing them keeps them out of later
    /// packet trailers.
    /// </summary>
    public static void RemoveRequestBeanFromList(GC_Aync_Request_Msg msg)
    {
        if (msg == null || msg.requestIdList == null)
        {
            return;
        }
        foreach (short current in msg.requestIdList)
        {
            if (NetService.requestBeanLst.ContainsKey(current))
            {
                NetService.requestBeanLst.Remove(current);
            }
        }
    }

    private static long RemainingBytes()
    {
        return NetService.memStream.Length - NetService.memStream.Position;
    }

    /// <summary>
    /// After decoding and decompression a reply holds repeated blocks: a short serial ID, a
    /// one-byte message count, then per message an int length that counts its own 6 header bytes, a
    /// short message ID and length minus 6 content bytes. An entry of length 26 therefore carries
    /// 20 content bytes.
    /// </summary>
    public static void ReceiveMsgFromServer(byte[] data)
    {
        try
        {
            if (data == null || data.Length <= 0)
            {
                TDDebug.LogNet("解压，数据长度=0", DebugLevel.Error);
            }
            else
            {
                if (NetService.NET_MESSAGE_ENCODE)
                {
                    data = DataHelper.Decode(data, data.Length);
                }
                if (NetService.NET_MESSAGE_COMPRESS)
                {
                    TDDebug.LogNet("解压，数据长度=" + data.Length, DebugLevel.Detail);
                    byte[] uncompressed = DataHelper.uncompress(data, data.Length);
                    if (uncompressed == null)
                    {
                        TDDebug.LogNet(string.Format("解压，数据长度={0}，失败。Data={1}", data.Length, BitConverter.ToString(data)), DebugLevel.Error);
                        return;
                    }
                    else
                    {
                        data = uncompressed;
                    }
                }
                // memStream is emptied in the finally block, so each reply is parsed from an empty
                // buffer and nothing carries over between calls.
                NetService.memStream.Seek(0L, SeekOrigin.End);
                NetService.memStream.Write(data, 0, data.Length);
                NetService.memStream.Seek(0L, SeekOrigin.Begin);
                while (NetService.RemainingBytes() >= 2L)
                {
                    short serialID = Converter.ReadShort(NetService.reader);
                    NetService.ReceiveMessage receiveMessage = new NetService.ReceiveMessage();
                    receiveMessage.serialID = serialID;
                    // A serial ID with no waiting sender discards the rest of the reply.
                    if (!NetService.RemoveFromWaitList(serialID, data.Length))
                    {
                        NetService.memStream.SetLength(0L);
                        return;
                    }
                    if (NetService.RemainingBytes() >= 1L)
                    {
                        short msgCount = Converter.ReadByte(NetService.reader);
                        for (int msgIndex = 0; msgIndex < msgCount; msgIndex++)
                        {
                            if (NetService.RemainingBytes() < 4L)
                            {
                                TDDebug.LogNet(string.Concat(new object[]
                                {
                                "异常，流水号=",
                                serialID,
                                " 长度=",
                                data.Length
                                }), DebugLevel.Error);
                                break;
                            }
                            // A length of 6 or less leaves content null, and MsgReader then
                            // receives null.
                            int contentLength = Converter.ReadInt(NetService.reader) - 6;
                            short value = Converter.ReadShort(NetService.reader);
                            NetService.Message message = new NetService.Message();
                            message.messageID = value;
                            if (contentLength > 0)
                            {
                                message.content = NetService.reader.ReadBytes(contentLength);
                            }
                            receiveMessage.msgs.Add(message);
                        }
                    }
                    else
                    {
                        TDDebug.LogNet(string.Concat(new object[]
                        {
                        "异常，流水号=",
                        serialID,
                        " 长度=",
                        data.Length
                        }), DebugLevel.Error);
                    }
                    // The block is queued even when its message count was missing, with an empty
                    // message list.
                    NetService.receivedMsgList.Add(receiveMessage);
                }
            }
        }
        catch (Exception ex)
        {
            Debug.LogError(ex.ToString());
        }
        finally
        {
            NetService.memStream.SetLength(0L);
        }
    }

    /// <summary>
    /// The Remove inside the foreach is followed at once by a return, so the enumerator is never
    /// advanced after the list changes.
    /// </summary>
    private static bool RemoveFromWaitList(short serialID, int len)
    {
        foreach (MsgWriter current in NetService.waitForCallbackList)
        {
            if (current.serialID == serialID)
            {
                NetService.ProcessTime(current);
                current.Release();
                NetService.waitForCallbackList.Remove(current);
                TDDebug.LogNet(string.Concat(new object[]
                {
                "<<==收到，流水号=",
                serialID,
                " 长度=",
                len,
                " 耗时=",
                Time.realtimeSinceStartup - current.sendRealtime
                }), DebugLevel.Detail);
                return true;
            }
        }
        TDDebug.LogNet("<<==收到，流水号=" + serialID + " 长度=" + len + "，在消息列表中不存在。", DebugLevel.Warning);
        return false;
    }

    /// <summary>
    /// processTime runs from the latest send attempt to this parse. The slow threshold is the
    /// template's sendmsgtimeGap, raised to at least 1000. With a gap of 500 the threshold is 1000,
    /// and a processTime of 1500 is reported together with the reply's arrival time.
    /// </summary>
    private static void ProcessTime(MsgWriter msg)
    {
        long now = SystemDataCenter.Now();
        long processTime = now - msg.sendTimeOnserverTime;
        if (processTime < SystemDataCenter.minProcessTime)
        {
            SystemDataCenter.minProcessTime = processTime;
        }
        int slowTime = constantTemplateVODataCenter.GetTemplateVO(1, true).sendmsgtimeGap;
        if (slowTime < 1000)
        {
            slowTime = 1000;
        }
        if (processTime > slowTime)
        {
            Main.GetInstance().SendMsgHandlerUrl(msg, now, NetService.receiveServerTime);
        }
    }

    /// <summary>
    /// In orderly mode at most one reply is dispatched per frame, and only the one matching the
    /// smallest waiting serial ID; replies for larger IDs wait until it arrives. Otherwise all
    /// queued replies are dispatched in arrival order.
    /// </summary>
    private static void AnalysisAllMsgs()
    {
        if (Config.ANALYSIS_NET_MESSAGE_ORDERLY)
        {
            if (NetService.waitForConfirmSerialIDLst.First == null)
            {
                Debug.LogError("AnalysisMsg: 流水号等待确认列表为空。");
                return;
            }
            for (int i = 0; i < NetService.receivedMsgList.Count; i++)
            {
                if (NetService.receivedMsgList[i].serialID == NetService.waitForConfirmSerialIDLst.First.Value)
                {
                    NetService.waitForConfirmSerialIDLst.RemoveFirst();
                    ReceiveMessage recieveMessage = NetService.receivedMsgList[i];
                    NetService.receivedMsgList.RemoveAt(i);
                    NetService.AnalysisMsg(recieveMessage);
                    return;
                }
            }
            TDDebug.LogNet("****解析，正在等待流水号=" + NetService.waitForConfirmSerialIDLst.First.Value, DebugLevel.Detail);
        }
        else
        {
            while (NetService.receivedMsgList.Count > 0)
            {
                ReceiveMessage recieveMessage = NetService.receivedMsgList[0];
                NetService.receivedMsgList.RemoveAt(0);
                if (recieveMessage == null)
                {
                    Debug.LogError("****解析，ReceiveMessage == null");
                }
                else
                {
                    NetService.AnalysisMsg(recieveMessage);
                }
            }
        }
    }

    /// <summary>
    /// An ID registered with a null handler is skipped but still logged as parsed. An exception
    /// from one handler is logged, and the remaining messages still run.
    /// </summary>
    private static void AnalysisMsg(ReceiveMessage recMsg)
    {
        for (int i = 0; i < recMsg.msgs.Count; i++)
        {
            Message message = recMsg.msgs[i];
            if (message == null)
            {
                Debug.LogError("****解析(" + i + ")，Message == null");
            }
            else
            {
                try
                {
                    if (GCMessage.dicMessageMethod.ContainsKey(message.messageID))
                    {
                        if (GCMessage.dicMessageMethod[message.messageID] != null)
                        {
                            MsgReader obj = new MsgReader(message.content);
                            GCMessage.dicMessageMethod[message.messageID](obj);
                        }
                        TDDebug.LogNet(string.Concat(new object[]
                        {
                        "****解析，流水号=",
                        recMsg.serialID,
                        "(",
                        i,
                        ")，消息号=",
                        message.messageID
                        }), DebugLevel.Info);
                    }
                    else
                    {
                        TDDebug.LogNet(string.Concat(new object[]
                        {
                        "****解析，流水号=",
                        recMsg.serialID,
                        "(",
                        i,
                        ")，消息号=",
                        message.messageID,
                        "，未找到消息处理方法。"
                        }), DebugLevel.Error);
                    }
                }
                catch (Exception ex)
                {
                    Debug.LogException(ex);
                }
            }
        }
    }

    /// <summary>
    /// With saveSession the old Cookie is removed first, so the one from this response takes its
    /// place.
    /// </summary>
    public void StartNewCoroutine(string url, RequestTextCallBack callBack, bool saveSession = false, bool popErrorNotice = false)
    {
        if (saveSession && this.heads != null && this.heads.ContainsKey("Cookie"))
        {
            this.heads.Remove("Cookie");
        }
        StartCoroutine(this.GET(url, callBack, saveSession, popErrorNotice));
    }

    public IEnumerator GET(string url, RequestTextCallBack callBack, bool saveSession = false, bool popErrorNotice = false)
    {
        TDDebug.LogNet("GET，url=" + url, DebugLevel.Info);
        WWW www = new WWW(url);
        yield return  www;
        // Runs after every response, whether it failed or not.
        ForceInputCtrl.Hide();
        if (!string.IsNullOrEmpty(www.error))
        {
            if (popErrorNotice)
            {
                MUtils.ShowNotice(StormLocalization.Get("Connect_server_Fail"), null, string.Empty, string.Empty, string.Empty, string.Empty);
            }
            Debug.LogError("URL =" + www.url + " error is :" + www.error);
            if (callBack != null)
            {
                callBack(null);
            }
        }
        else
        {
            // Keeps the Set-Cookie value up to the first ';', turning "ID=abc; Path=/" into
            // "ID=abc", and stores it in heads for later POSTs.
            if (saveSession)
            {
                if (www.responseHeaders.ContainsKey("SET-COOKIE"))
                {
                    string cookieHeader = www.responseHeaders["SET-COOKIE"];
                    string cookie = cookieHeader.Substring(0, cookieHeader.IndexOf(";"));
                    if (!this.heads.ContainsKey("Cookie"))
                    {
                        this.heads.Add("Cookie", cookie);
                    }
                    else
                    {
                        this.heads["Cookie"] = cookie;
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
        yield break;
    }

    /// <summary>
    /// Posts the packet with heads. A transport error sets sendException, which opens the reconnect
    /// panel on the next frame. A completed response records its arrival time before the callback
    /// parses it.
    /// </summary>
    public IEnumerator DoSendMessage(string url, MsgWriter msg, RequestBytesCallBack callBack)
    {
        TDDebug.LogNet(string.Concat(new object[]
        {
        "==>>发送，流水号=",
        msg.serialID,
        " 消息号=",
        msg.messageID,
        " 长度=",
        msg.ms.Length
        }), DebugLevel.Info);
        byte[] sendBytes = NetService.GetAyncRequestMsg(msg);
        // Set on every attempt, so ProcessTime measures from the latest send.
        msg.sendTimeOnserverTime = SystemDataCenter.Now();
        WWW www = new WWW(url, sendBytes, this.heads);
        yield return  www;
        if (!string.IsNullOrEmpty(www.error))
        {
            msg.sendException = true;
            Debug.LogError(string.Concat(new object[]
            {
            "URL=",
            www.url,
            " Error:",
            www.error,
            " Content:",
            www.bytes.Length
            }));
        }
        else
        {
            if (www.isDone)
            {
                NetService.receiveServerTime = SystemDataCenter.Now();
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
        yield break;
    }

    public void StartWebRequest(string ret, RequestTextCallBack callback)
    {
        Debug.Log("StartWebRequest:" + ret);
        base.StartCoroutine(this.Request(ret, callback));
    }

    /// <summary>
    /// Passes the downloaded text to callback once the request finishes.
    /// </summary>
    public IEnumerator Request(string ret, RequestTextCallBack callback)
    {
        UnityEngine.Networking.UnityWebRequest request = UnityEngine.Networking.UnityWebRequest.Get(ret);
        yield return request.Send();
        callback(request.downloadHandler.text);
    }
}
