/*
g.反馈码
var int feedback;

g.阵型刷新次数标记
var int flag1;

g.阵型刷新次数标记
var int flag2;

g.阵型刷新次数标记
var int flag3;

g.阵型刷新次数标记
var int flag4;

g.阵型刷新次数标记
var int flag5;

g.阵型刷新次数标记
var int flag6;

g.选填数据长度
var  short optionalSize;

g.选填数据内容
var byte[] optionalData;
*/


public class GC_Install_FlatList_Msg
{
    /// <summary>
    /// Reply with a feedback code, six formation refresh-count flags and the optional block.
    /// </summary>
    public int feedback;
    public int flag1;
    public int flag2;
    public int flag3;
    public int flag4;
    public int flag5;
    public int flag6;
    public short optionalSize;
    public byte[] optionalData;

    public void Read(MsgReader reader)
    {
        feedback = reader.readInt();
        // The six flags travel as consecutive ints in numeric order; Read and Write must keep the
        // same order or every later field shifts.
        flag1 = reader.readInt();
        flag2 = reader.readInt();
        flag3 = reader.readInt();
        flag4 = reader.readInt();
        flag5 = reader.readInt();
        flag6 = reader.readInt();
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }
    }
    public void Write(MsgWriter writer)
    {
        writer.writeInt(feedback);
        writer.writeInt(flag1);
        writer.writeInt(flag2);
        writer.writeInt(flag3);
        writer.writeInt(flag4);
        writer.writeInt(flag5);
        writer.writeInt(flag6);
        // A zero length is written unless optionalData exists and its length equals optionalSize,
        // e.g. size 4 with a 4-byte array writes 4 then the bytes.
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
