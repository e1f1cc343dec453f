
/**
 * GC_Active_LevelUpFund_Msg
 * 详细：激活成长基金
 * 备注：无
 */


public class GC_Active_LevelUpFund_Msg
{
    /// <summary>
    /// Three ints, feedback, isActive and activeCount, precede the optional block in both Read and
    /// Write.
    /// </summary>
    public int feedback;  //反馈码
    public int isActive;  //0:未激活
    public int activeCount;
    //region  optional 

    public short optionalSize;
    public byte[] optionalData;

    public GC_Active_LevelUpFund_Msg()
    {
    }

    public void Read(MsgReader reader)
    {
        feedback = reader.readInt();
        isActive = reader.readInt();
        // activeCount is the last fixed field, so a new field would go after it and before the
        // optional length in both methods.
        activeCount = reader.readInt();
        //region optional
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
               optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeInt(feedback);
        writer.writeInt(isActive);
        writer.writeInt(activeCount);
        //region optional
        if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize)
        {
              // Zero is sent when size and array disagree, e.g. size 4 with an empty array.
              writer.writeShort(0);
        }
        else
        {
             writer.writeShort(optionalSize);
             writer.writeBytes(optionalData);
        }
    }
}
