/*
g.反馈码
var int feedback;

g.队伍ID；匹配到队伍时返回此字段
var long teamId;

g.选填数据长度
var  short optionalSize;

g.选填数据内容
var byte[] optionalData;
*/


public class GC_Match_Team_Msg
{
    public int feedback;
    public long teamId;
    public short optionalSize;
    public byte[] optionalData;

    /// <summary>
    /// The long team id is always present on the wire after the int, so Read consumes it even when
    /// it carries no team.
    /// </summary>
    public void Read(MsgReader reader)
    {
        feedback = reader.readInt();
        teamId = reader.readLong();
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }
    }
    public void Write(MsgWriter writer)
    {
        writer.writeInt(feedback);
        writer.writeLong(teamId);
        // The long is written unconditionally to keep the layout Read expects. The optional block
        // is written as length 0 unless optionalData matches optionalSize.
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
