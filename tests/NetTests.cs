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
}
