using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The server's side of the game's requests in the tests. The game's NetService runs as the game
/// sets it up (on a GameObject with RegisterService, pointed at a server address), but nothing
/// answers at that address: the test sees each request the game sends and answers it itself,
/// packed as the server packs a reply (serial, count, then length, id and body per message,
/// compressed and encoded), through NetService's own receive path. The frame that follows hands
/// each message to the handler registered for its id.
/// </summary>
static class ServerReplies
{
    static readonly List<MsgWriter> requests = new List<MsgWriter>();
    static NetService own;

    /// <summary>Sets NetService up, clears what an earlier test left in flight.</summary>
    public static void Start()
    {
        if (NetService.instance == null)
        {
            // The one made here stays in the scene: it is the game's NetService again (a second
            // one would run the send and receive steps twice a frame).
            if (own == null)
            {
                own = new GameObject("NetService").AddComponent<NetService>();
            }
            NetService.instance = own;
        }
        NetService.ClearAllData();
        // A reconnect flag an earlier test left up would hold every send.
        UIReconnectPanel.panelIsOpen = false;
        NetService.instance.SetUrl("http://127.0.0.1:9/hr");
        requests.Clear();
        if (constantTemplateVODataCenter.GetTemplateVO(1, true) == null)
        {
            // NetService times each answered request against the constant row's gap.
            Table<constantTemplateVODataCenter>(new constantTemplateVO { id = 1 });
        }
        MsgWriter.packageSender = w =>
        {
            requests.Add(w);
            NetService.SendPackage(w);
        };
        // RegisterService fills the handler table in its Start.
        PlayerLoop.RunFrame();
    }

    /// <summary>The serial of the last request sent with this message id; fails when none was sent.</summary>
    public static short Sent(int messageId)
    {
        return Last(messageId).serialID;
    }

    /// <summary>The fields of the last request sent with this message id, read past its header.</summary>
    public static MsgReader Body(int messageId)
    {
        MsgReader body = new MsgReader(Last(messageId).ms.ToArray());
        body.readBytes(MsgWriter.HEADER_LENGTH);
        return body;
    }

    static MsgWriter Last(int messageId)
    {
        for (int i = requests.Count - 1; i >= 0; i--)
        {
            if (requests[i].messageID == messageId)
            {
                return requests[i];
            }
        }
        throw new InvalidOperationException("the game sent no request " + messageId);
    }

    /// <summary>Answers the request with this serial with one message, then runs a frame.</summary>
    public static void Answer(short serial, short replyId, Action<MsgWriter> write)
    {
        MsgWriter body = new MsgWriter();
        write(body);
        body.Flush();
        byte[] bytes = body.ms.ToArray();

        MsgWriter reply = new MsgWriter();
        reply.writeShort(serial);
        reply.writeByte(1);
        reply.writeInt(bytes.Length + 6);
        reply.writeShort(replyId);
        reply.writeBytes(bytes);
        reply.Flush();
        byte[] packed = DataHelper.compress(reply.ms.GetBuffer(), (int)reply.ms.Length);
        NetService.ReceiveMsgFromServer(DataHelper.Encode(packed, packed.Length, (byte)serial));
        PlayerLoop.RunFrame();
    }

    /// <summary>Fills a design table with the test's rows, as the static-data load would.</summary>
    public static T Table<T>(params object[] rows) where T : StaticDataCenterBase
    {
        T table = new GameObject(typeof(T).Name).AddComponent<T>();
        rows.CopyTo(table.CreateArray(rows.Length), 0);
        table.Init();
        return table;
    }
}
