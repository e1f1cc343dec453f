


/// <summary>
/// Holds three ints (activity, exchange number, amount) plus an opaque byte block, read and written
/// in the same fixed order on the message stream.
/// </summary>
public class ExchangeInfo
{
    public int activityId;  //活动id
    public int exchangeId;  //兑换编号
    public int exchangeNum;  //兑换数量
                             //region  optional 

    public short optionalSize;
    public byte[] optionalData;

    public ExchangeInfo()
    {
    }

    public void Read(MsgReader reader)
    {
        activityId = reader.readInt();
        exchangeId = reader.readInt();
        exchangeNum = reader.readInt();
        //region optional
        optionalSize = reader.readShort();
        // Only a positive length is followed by bytes. This matches Write, which sends bytes only
        // after a nonzero length that matches the array.
        if (optionalSize > 0)
        {
               optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeInt(activityId);
        writer.writeInt(exchangeId);
        writer.writeInt(exchangeNum);
        //region optional
        if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize)
        {
              // Zero covers a zero size, a null array and a length mismatch alike.
              writer.writeShort(0);
        }
        else
        {
             writer.writeShort(optionalSize);
             writer.writeBytes(optionalData);
        }
    }
}
