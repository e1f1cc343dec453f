


/// <summary>
/// Carries one donation request: five ints (status, chip, donate, amount, time), the requester's
/// long uid, two strings and an opaque byte block. Read and Write walk these in the same order on
/// the message stream.
/// </summary>
public class DonateRequestInfo
{
    public int status;
    public int chipId;
    public int donate;
    public int chipNum;
    public int requestTime;
    public long requestUid;
    public string requestName;
    public string message;

    public short optionalSize;
    public byte[] optionalData;

    public DonateRequestInfo()
    {
    }

    public void Read(MsgReader reader)
    {
        status = reader.readInt();
        chipId = reader.readInt();
        donate = reader.readInt();
        chipNum = reader.readInt();
        requestTime = reader.readInt();
        requestUid = reader.readLong();
        requestName = reader.readUTF();
        // message is the last fixed field before the optional length, so anything added after it
        // must also precede that length in Write.
        message = reader.readUTF();

        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
               optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeInt(status);
        writer.writeInt(chipId);
        writer.writeInt(donate);
        writer.writeInt(chipNum);
        writer.writeInt(requestTime);
        writer.writeLong(requestUid);
        writer.writeUTF(requestName);
        writer.writeUTF(message);

        //region optional
        if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize)
        {
              // A size of 0, a null array, or a length mismatch all send zero.
              writer.writeShort(0);
        }
        else
        {
             writer.writeShort(optionalSize);
             writer.writeBytes(optionalData);
        }
    }
}
