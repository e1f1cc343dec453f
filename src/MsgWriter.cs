using System;
using System.IO;

/// <summary>
/// Builds one request in the layout documented in MsgReader and carries the send bookkeeping
/// NetService keeps for it while it waits for its reply.
/// </summary>
public class MsgWriter : BytesWriter
{
    public const int HEADER_LENGTH = 6;

    public static short serialNumber;

    /// <summary>
    /// The send path of the running NetService, set in its Awake; a request sent with no
    /// NetService running goes nowhere, as NetService.SendPackage drops it with no server URL.
    /// </summary>
    public static Action<MsgWriter> packageSender;

    public short serialID;
    public int messageID;
    public bool msgNeedShowLoading = true;
    public bool sendException;
    public int sendTimes;
    public float sendRealtime;
    public long sendTimeOnserverTime;

    /// <summary>
    /// Starts a new request: takes the next serial ID and writes the header with a zero length
    /// that SendPackage fills in.
    /// </summary>
    public void Begin(int msgID)
    {
        ClearStream();
        serialNumber = unchecked((short)(serialNumber + 1));
        serialID = serialNumber;
        messageID = msgID;
        msgNeedShowLoading = true;
        sendException = false;
        sendTimes = 0;
        sendRealtime = 0f;
        sendTimeOnserverTime = 0L;
        writeShort(serialID);
        writeUShort(0);
        writeShort((short)msgID);
    }

    public void writeSafeInt(int value)
    {
        writeInt(value);
    }

    public void SendPackage(bool needWait = true)
    {
        Flush();
        long pos = ms.Position;
        ms.Position = 2;
        writeUShort((ushort)ms.Length);
        Flush();
        ms.Position = pos;
        msgNeedShowLoading = needWait;
        if (packageSender != null)
        {
            packageSender(this);
        }
    }

    /// <summary>
    /// Hands the writer back to the pool CGMessage.ObtainWriter draws from.
    /// </summary>
    public void Release()
    {
        CGMessage.RecycleWriter(this);
    }
}
