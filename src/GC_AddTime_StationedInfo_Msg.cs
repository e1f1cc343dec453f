
/**
 * 增加驻防时间
 * 详细： 驻防信息返回
 */

public class GC_AddTime_StationedInfo_Msg
{
    /// <summary>
    /// feedback, waveId and timeId are three ints in that order, read and written before the
    /// optional block.
    /// </summary>
    public int feedback;
    public int waveId;  //波数（逻辑）
    public int timeId;  //消费id
                        //region  optional 

    public short optionalSize;
    public byte[] optionalData;

    public GC_AddTime_StationedInfo_Msg()
    {
    }

    public void Read(MsgReader reader)
    {
        feedback = reader.readInt();
        waveId = reader.readInt();
        timeId = reader.readInt();
        //region optional
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
               // Only a positive length reads bytes, so a zero length leaves optionalData null on
               // a new message.
               optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeInt(feedback);
        writer.writeInt(waveId);
        writer.writeInt(timeId);
        //region optional
        if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize)
        {
              // A size that doesn't match the array sends zero with no bytes.
              writer.writeShort(0);
        }
        else
        {
             writer.writeShort(optionalSize);
             writer.writeBytes(optionalData);
        }
    }
}
