/*
g.反馈码
var int feedback;

g.选填数据长度
var  short optionalSize;

g.选填数据内容
var byte[] optionalData;
*/


public class GC_Invite_Team_Msg
{
    public int feedback;
    public short optionalSize;
    public byte[] optionalData;

    /// <summary>
    /// The length short always follows the int; the data bytes appear only when that length is
    /// above zero.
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
    /// A null array, or one whose length differs from optionalSize, is written as an empty block
    /// with length 0.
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
