/*
g.反馈码
var int feedback;

g.选填数据长度
var  short optionalSize;

g.选填数据内容
var byte[] optionalData;
*/


public class GC_Install_Flag_Msg
{
    public int feedback;
    public short optionalSize;
    public byte[] optionalData;

    /// <summary>
    /// The byte block is read only when the short length is positive. For zero or a negative
    /// length, optionalData keeps its previous value, which is null on a new instance.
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
    /// A zero length with no bytes is written unless optionalData exists and its length equals
    /// optionalSize.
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
