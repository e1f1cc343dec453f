/*
g.反馈码
var int feedback;

g.选填数据长度
var  short optionalSize;

g.选填数据内容
var byte[] optionalData;
*/


public class GC_Invitation_Msg
{
    public int feedback;
    public short optionalSize;
    public byte[] optionalData;

    /// <summary>
    /// Reads the int, then the length; bytes follow only for a positive length, otherwise
    /// optionalData is not touched.
    /// </summary>
    public void Read(MsgReader reader)
    {
        feedback = reader.readInt();
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }
    }
    /// <summary>
    /// If optionalSize is 0, optionalData is null, or the two disagree, the block is written as a
    /// zero length alone. The receiving Read then skips it.
    /// </summary>
    public void Write(MsgWriter writer)
    {
        writer.writeInt(feedback);
        if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize)
        {
            writer.writeShort(0);
        }
        else
        {
            writer.writeShort(optionalSize);
            writer.writeBytes(optionalData);
        }
    }
}
