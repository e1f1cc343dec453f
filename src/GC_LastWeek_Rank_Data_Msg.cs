/*
 * Converts a list of player ids to and from the stream. The order is an int, then an int count
 * followed by that many longs, then a short-length optional byte block. Write emits the same
 * sequence Read expects.
 */
using System.Collections.Generic;
/*
g.反馈码
var int feedback;

玩家UID列表
var List<long> uid;

g.选填数据长度
var  short optionalSize;

g.选填数据内容
var byte[] optionalData;
*/

using System;

public class GC_LastWeek_Rank_Data_Msg
{
    public int feedback;
    public List<long> uid = new List<long>();
    public short optionalSize;
    public byte[] optionalData;

    public void Read(MsgReader reader)
    {
        feedback = reader.readInt();
        // Each entry takes eight bytes as a long. A count of zero or less adds nothing, and new
        // ids go after existing ones.
        for (int i = 0, size = reader.readInt(); i < size; ++i)
        {
            uid.Add(reader.readLong());
        }
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }
    }
    public void Write(MsgWriter writer)
    {
        writer.writeInt(feedback);
        writer.writeInt(uid.Count);
        for (int i = 0, size = uid.Count; i < size; ++i)
        {
            writer.writeLong(uid[i]);
        }
        // With optionalSize 3 and a 3-byte array, the length and bytes are written. Any other
        // mismatch writes just a zero length.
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
