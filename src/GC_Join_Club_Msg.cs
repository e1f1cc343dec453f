/*
g.反馈码
var int feedback;

g.状态(0加入 1审核 2未加入和审核 )
var short state;

g.军团ID：状态为2未加入和审核时为0
var int clubId;

g.选填数据长度
var  short optionalSize;

g.选填数据内容
var byte[] optionalData;
*/


public class GC_Join_Club_Msg
{
    /// <summary>
    /// Club join reply: state is 0 joined, 1 under review, 2 neither, and clubId is 0 in state 2.
    /// </summary>
    public int feedback;
    public short state;
    public int clubId;
    public short optionalSize;
    public byte[] optionalData;

    public void Read(MsgReader reader)
    {
        feedback = reader.readInt();
        // State is a short on the wire while clubId is an int; changing either width shifts the
        // fields after it.
        state = reader.readShort();
        clubId = reader.readInt();
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }
    }
    public void Write(MsgWriter writer)
    {
        writer.writeInt(feedback);
        writer.writeShort(state);
        writer.writeInt(clubId);
        // A zero length is written unless the block matches optionalSize exactly.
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
