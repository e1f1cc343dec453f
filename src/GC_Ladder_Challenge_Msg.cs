/*
g.反馈码
var int feedback;

g.挑战对手UID
var long uid;

g.挑战对手ServerID
var int serverID;

g.挑战结果 （0：战斗胜利；1：战斗失败；2：挑战失败---买次数；）
var int result;

g.选填数据长度
var  short optionalSize;

g.选填数据内容
var byte[] optionalData;
*/


public class GC_Ladder_Challenge_Msg
{
    /// <summary>
    /// Ladder challenge reply: opponent uid and server id, and result 0 won, 1 lost, 2 challenge
    /// refused so more attempts must be bought.
    /// </summary>
    public int feedback;
    public long uid;
    public int serverID;
    public int result;
    public short optionalSize;
    public byte[] optionalData;

    public void Read(MsgReader reader)
    {
        feedback = reader.readInt();
        // uid is eight bytes, then serverID and result at four bytes each, in that order on both
        // sides.
        uid = reader.readLong();
        serverID = reader.readInt();
        result = reader.readInt();
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }
    }
    public void Write(MsgWriter writer)
    {
        writer.writeInt(feedback);
        writer.writeLong(uid);
        writer.writeInt(serverID);
        writer.writeInt(result);
        // Writes zero length unless the block exists and is exactly optionalSize bytes long.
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
