
/**
 * 回应联盟物品捐献
 */

public class GC_Answer_Donate_Msg
{
    /// <summary>
    /// feedback then chipId, both ints, precede the optional block in Read and Write alike.
    /// </summary>
    public int feedback;
    public int chipId;
    //region  optional 

    public short optionalSize;
    public byte[] optionalData;

    public GC_Answer_Donate_Msg()
    {
    }

    public void Read(MsgReader reader)
    {
        feedback = reader.readInt();
        chipId = reader.readInt();
        //region optional
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
               // Bytes are read only for a positive length.
               optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeInt(feedback);
        writer.writeInt(chipId);
        //region optional
        if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize)
        {
              // Zero goes out when size and array disagree, e.g. size 2 with a 3-byte array.
              writer.writeShort(0);
        }
        else
        {
             writer.writeShort(optionalSize);
             writer.writeBytes(optionalData);
        }
    }
}
