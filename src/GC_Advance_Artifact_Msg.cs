
/// <summary>
/// 神器进阶 返回
/// </summary>
public class GC_Advance_Artifact_Msg
{
    /// <summary>
    /// The only fixed field is feedback, followed on the wire by the optional short length and
    /// bytes.
    /// </summary>
    public int feedback;
    //region  optional 

    public short optionalSize;
    public byte[] optionalData;

    public GC_Advance_Artifact_Msg()
    {
    }

    public void Read(MsgReader reader)
    {
        feedback = reader.readInt();
        //region optional
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
               // Zero or negative lengths read nothing.
               optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeInt(feedback);
        //region optional
        if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize)
        {
              // Zero is sent unless a nonzero size matches the array length.
              writer.writeShort(0);
        }
        else
        {
             writer.writeShort(optionalSize);
             writer.writeBytes(optionalData);
        }
    }
}
