


/// <summary>
/// Pairs an int tier with an int award state, plus an opaque byte block, reading and writing them
/// in that order on the message stream.
/// </summary>
public class FundRewardInfo
{
    public int lv;  //档次
    public int isAward;  //0未领取，1已经领取 -1不能领取
                         //region  optional 

    public short optionalSize;
    public byte[] optionalData;

    public FundRewardInfo()
    {
    }

    public void Read(MsgReader reader)
    {
        lv = reader.readInt();
        isAward = reader.readInt();
        //region optional
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
               optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeInt(lv);
        writer.writeInt(isAward);
        //region optional
        if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize)
        {
              // Zero goes out whenever the stored size and array length differ, so no stray bytes
              // follow.
              writer.writeShort(0);
        }
        else
        {
             writer.writeShort(optionalSize);
             writer.writeBytes(optionalData);
        }
    }
}
