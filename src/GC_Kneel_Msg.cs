/*
g.反馈码
var int feedback;

g.膝盖数量
var int keenlNum;

g.被膜拜的uid
var long uid;

g.选填数据长度
var  short optionalSize;

g.选填数据内容
var byte[] optionalData;
*/


public class GC_Kneel_Msg
{
    /// <summary>
    /// Kneel reply: a feedback code, a count and the uid of the player receiving it.
    /// </summary>
    public int feedback;
    public int keenlNum;
    public long uid;
    public short optionalSize;
    public byte[] optionalData;

    public void Read(MsgReader reader)
    {
        feedback = reader.readInt();
        // The count is an int read before the long uid; this order must match Write.
        keenlNum = reader.readInt();
        uid = reader.readLong();
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }
    }
    public void Write(MsgWriter writer)
    {
        writer.writeInt(feedback);
        writer.writeInt(keenlNum);
        writer.writeLong(uid);
        // A zero length goes out when the block is missing or its length disagrees with
        // optionalSize.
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
