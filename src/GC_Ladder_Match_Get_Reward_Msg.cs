/*
 * Converts a reward-claim response to and from the stream. The order is an int, then an int count
 * with that many int ids, then the optional byte block behind a short length. Write produces
 * exactly what Read consumes.
 */
using System.Collections.Generic;
/*
g.反馈码
var int feedback;

g.可领取ID列表
var List<int> id;

g.选填数据长度
var  short optionalSize;

g.选填数据内容
var byte[] optionalData;
*/

using System;

public class GC_Ladder_Match_Get_Reward_Msg
{
    public int feedback;
    public List<int> id = new List<int>();
    public short optionalSize;
    public byte[] optionalData;

    public void Read(MsgReader reader)
    {
        feedback = reader.readInt();
        // A count of zero or less leaves the list unchanged. New ids are added after any entries
        // already present.
        for (int i = 0, size = reader.readInt(); i < size; ++i)
        {
            id.Add(reader.readInt());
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
        writer.writeInt(id.Count);
        for (int i = 0, size = id.Count; i < size; ++i)
        {
            writer.writeInt(id[i]);
        }
        // A mismatched pair, such as optionalSize 2 with a null array, is sent as length 0 with no
        // bytes.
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
