using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

// Net: a request goes out and its reply reaches its handler (tests/NetTests.cs).
[Collection("Game")]
public class NetTests
{
    // The key reply (GC_Key) hands DataHelper the rotation count and an RSA pair; a request written
    // with the real writer must come back unchanged through compress, encode, decode and uncompress.
    [Fact]
    public void RequestBodyComesBackThroughCompressEncodeDecodeAndUncompress()
    {
        GC_Key_Msg key = new GC_Key_Msg { b1 = 3, pq = 3233, e = 17, d = 2753 };
        DataHelper.Init(key.b1, key.pq, key.e, key.d, key.optionalData);
        try
        {
            MsgWriter writer = new MsgWriter();
            new CG_Challenge_Arena_Msg { roleKey = 0x0102030405060708L }.Write(writer);
            writer.Flush();
            byte[] compressed = DataHelper.compress(writer.ms.GetBuffer(), (int)writer.ms.Length);
            byte[] encoded = DataHelper.Encode(compressed, compressed.Length, 0xC8);

            byte[] decoded = DataHelper.Decode(encoded, encoded.Length);
            byte[] body = DataHelper.uncompress(decoded, decoded.Length);
            CG_Challenge_Arena_Msg back = new CG_Challenge_Arena_Msg();
            back.Read(new MsgReader(body));

            Assert.Equal(0x0102030405060708L, back.roleKey);
            Assert.Equal(new byte[] { 1, 2, 3, 4, 5, 6, 7, 8, 0, 0 }, body);
        }
        finally
        {
            DataHelper.Init(0, 0, 0, 0, null);
        }
    }

    // Job: a request goes out through NetService and the server's reply for its serial reaches
    // the handler registered for the reply's id (the heartbeat: the server time).
    [Fact]
    public void TheReplyToARequestReachesItsHandler()
    {
        ServerReplies.Start();
        SystemCGMessage.CG_Sys_GetTime();
        short serial = ServerReplies.Sent((ushort)P_CG_MessageID.GET_SYSTEM_TIME);

        GC_System_Time_Msg time = new GC_System_Time_Msg { time = 1700000000000L, timeZone = "+08:00" };
        ServerReplies.Answer(serial, (short)P_GC_MessageID.SYSTEM_TIME, time.Write);

        Assert.InRange(SystemDataCenter.GetServerTime(), 1700000000000L, 1700000060000L);
    }

    // Job: a request goes out over HTTP to the server address: the post, decoded and uncompressed,
    // holds the header (serial, length, id), the sender's fields and the pending-serial trailer.
    [Fact]
    public void ARequestPostsItsHeaderFieldsAndPendingSerials()
    {
        using (Endpoint server = new Endpoint())
        {
            SystemCGMessage.CG_Get_Equipment_Ornaments(1001L, 2002L);
            short serial = ServerReplies.Sent((ushort)P_CG_MessageID.GET_EQUIPMENT_ORNAMENTS);

            MsgReader post = new MsgReader(server.Next());
            Assert.Equal(serial, post.readShort());
            Assert.Equal(6 + 8 + 8 + 2, post.readShort());
            Assert.Equal(NetMessageType.CG_Get_Equipment_Ornaments, post.readShort());
            Assert.Equal(1001L, post.readLong());
            Assert.Equal(2002L, post.readLong());
            Assert.Equal(0, post.readShort());
            Assert.Equal(6 + 2 + 2, post.readShort());
            Assert.Equal(13000, post.readShort());
            Assert.Equal(1, post.readInt());
            Assert.Equal(serial, post.readShort());
            Assert.Equal(0, post.readShort());
        }
    }

    // Rule (SendPackage, UpdateSendPackage): background requests (ids in noWaitingMsgs) keep at
    // most two in flight; the rest queue and go one per frame as replies free the slots, while a
    // request that shows loading goes at once.
    [Fact]
    public void BackgroundRequestsKeepTwoInFlightAndTheRestGoOnePerFrame()
    {
        using (new Endpoint())
        {
            MsgWriter[] w = new MsgWriter[4];
            for (int i = 0; i < w.Length; i++)
            {
                SystemCGMessage.CG_Sys_Backstage(i);
                w[i] = CGMessage.msgWriter;
            }
            PlayerLoop.RunFrame();
            Assert.Equal(new[] { 1, 1, 0, 0 }, Array.ConvertAll(w, x => x.sendTimes));

            // One payload answers both requests in flight.
            MsgWriter reply = new MsgWriter();
            reply.writeShort(w[0].serialID);
            reply.writeByte(0);
            reply.writeShort(w[1].serialID);
            reply.writeByte(0);
            reply.Flush();
            byte[] packed = DataHelper.compress(reply.ms.GetBuffer(), (int)reply.ms.Length);
            NetService.ReceiveMsgFromServer(DataHelper.Encode(packed, packed.Length, (byte)w[0].serialID));
            PlayerLoop.RunFrame();
            Assert.Equal(new[] { 1, 0 }, new[] { w[2].sendTimes, w[3].sendTimes });
            PlayerLoop.RunFrame();
            Assert.Equal(1, w[3].sendTimes);

            SystemCGMessage.CG_Sys_GetTime();
            Assert.Equal(1, CGMessage.msgWriter.sendTimes);
        }
    }

    // Rule (UpdateSendTimeout, GetAyncRequestMsg): an unanswered request is resent once its wait of
    // 5 s times its attempts is over, the resend carrying flag 2 and the attempt; after the third
    // attempt it is flagged instead, the reconnect panel opens, and its resend sends it again.
    [Fact]
    public void AnUnansweredRequestIsResentTwiceThenFlaggedUntilTheReconnectResend()
    {
        using (Endpoint server = new Endpoint())
        {
            SystemCGMessage.CG_Sys_GetTime();
            MsgWriter w = CGMessage.msgWriter;
            server.Next();
            PlayerLoop.RunFrame(4.5f);
            Assert.Equal(1, w.sendTimes);
            PlayerLoop.RunFrame(1f);
            Assert.Equal(2, w.sendTimes);
            byte[] resent = server.Next();
            Assert.Equal(new byte[] { 0, 2, 0, 2 }, resent[^4..]);
            PlayerLoop.RunFrame(9.5f);
            Assert.Equal(2, w.sendTimes);
            PlayerLoop.RunFrame(1f);
            Assert.Equal(3, w.sendTimes);
            PlayerLoop.RunFrame(15.5f);
            Assert.Equal(3, w.sendTimes);
            Assert.True(w.sendException);
            Assert.True(UIReconnectPanel.panelIsOpen);

            NetService.ResendExceptionPackage();
            Assert.Equal(4, w.sendTimes);
            Assert.False(w.sendException);
        }
    }

    // Rule (ReceiveMsgFromServer): a reply whose serial is not in flight is dropped, and so is a
    // second reply to a serial already answered.
    [Fact]
    public void AReplyForASerialNotInFlightIsDropped()
    {
        ServerReplies.Start();
        SystemCGMessage.CG_Sys_GetTime();
        short serial = CGMessage.msgWriter.serialID;
        short[] answered = { serial, (short)(serial + 7), serial };
        for (int i = 0; i < answered.Length; i++)
        {
            GC_System_Time_Msg time = new GC_System_Time_Msg { time = 1700000000000L + i * 100000000000L, timeZone = "+08:00" };
            ServerReplies.Answer(answered[i], (short)P_GC_MessageID.SYSTEM_TIME, time.Write);
        }

        Assert.InRange(SystemDataCenter.GetServerTime(), 1700000000000L, 1700000060000L);
    }

    // Config.ANALYSIS_NET_MESSAGE_ORDERLY is a static readonly left false, so the orderly branches
    // of SendPackage and AnalysisAllMsgs can't be reached; they have no test.

    /// <summary>
    /// A server address on 127.0.0.1 for one test: NetService posts there; each post is kept
    /// (decoded and uncompressed by Next) and answered with an empty 200, which NetService logs
    /// and ignores, so requests stay in flight until the test answers them. Disposing drops what
    /// is in flight and the reconnect panel's flag.
    /// </summary>
    sealed class Endpoint : IDisposable
    {
        readonly HttpListener listener = new HttpListener();
        readonly BlockingCollection<byte[]> posts = new BlockingCollection<byte[]>();

        public Endpoint()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            listener.BeginGetContext(Serve, null);
            ServerReplies.Start();
            NetService.instance.SetUrl("http://127.0.0.1:" + port + "/hr");
        }

        void Serve(IAsyncResult result)
        {
            HttpListenerContext ctx;
            try
            {
                ctx = listener.EndGetContext(result);
                listener.BeginGetContext(Serve, null);
            }
            catch (Exception)
            {
                return;
            }
            MemoryStream body = new MemoryStream();
            ctx.Request.InputStream.CopyTo(body);
            posts.Add(body.ToArray());
            ctx.Response.Close();
        }

        /// <summary>The next post NetService made, as plain bytes; fails after 5 s with none.</summary>
        public byte[] Next()
        {
            byte[] post = null;
            for (int i = 0; i < 100 && !posts.TryTake(out post, 50); i++)
            {
                PlayerLoop.RunFrame(0f);
            }
            Assert.True(post != null, "no post reached the endpoint");
            byte[] decoded = DataHelper.Decode(post, post.Length);
            return DataHelper.uncompress(decoded, decoded.Length);
        }

        public void Dispose()
        {
            NetService.ClearAllData();
            UIReconnectPanel.panelIsOpen = false;
            listener.Close();
        }
    }
}
