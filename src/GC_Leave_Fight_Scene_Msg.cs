/*
g.反馈码
var int feedback;

g.选填数据长度
var  short optionalSize;

g.选填数据内容
var byte[] optionalData;
*/


public class GC_Leave_Fight_Scene_Msg
{
    public int feedback;
    public short optionalSize;
    public byte[] optionalData;

    /// <summary>
    /// After the int, a positive short length is followed by that many bytes. A zero or negative
    /// length leaves optionalData as it was.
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
    public void Write(MsgWriter writer)
    {
        writer.writeInt(feedback);
        // An inconsistent or empty block is written as length 0 alone, so Read on the other side
        // reads no bytes.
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
