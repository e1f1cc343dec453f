/*
g.反馈码
var int feedback;

g.转数
var b b1;

g.rsa 公钥模
var i pq;

g.rsa 公钥指数
var i e;

g.rsa 私钥指数
var i d;

g.选填数据长度
var  short optionalSize;

g.选填数据内容
var byte[] optionalData;
*/

public class GC_Key_Msg
{
    /// <summary>
    /// Key exchange reply with a feedback code, a byte b1 and three ints pq, e and d, each a single
    /// 32-bit value.
    /// </summary>
    public int feedback;
    public byte b1;
    public int pq;
    public int e;
    public int d;
    public short optionalSize;
    public byte[] optionalData;

    public void Read(MsgReader reader)
    {
        feedback = reader.readInt();
        // b1 is a single byte read between feedback and pq; swapping its position or width
        // misaligns the three ints that follow.
        b1 = reader.readByte();
        pq = reader.readInt();
        e = reader.readInt();
        d = reader.readInt();
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }
    }
    public void Write(MsgWriter writer)
    {
        writer.writeInt(feedback);
        writer.writeByte(b1);
        writer.writeInt(pq);
        writer.writeInt(e);
        writer.writeInt(d);
        // Writes zero length unless optionalData is present with exactly optionalSize bytes.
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
