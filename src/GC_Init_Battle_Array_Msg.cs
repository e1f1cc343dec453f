/*
 * Converts a battle-array response to and from the message stream. Read and Write use the same
 * field order: an int, a count-prefixed list of longs, another int, then an optional byte block
 * with a short length. A change to one method must be matched in the other.
 */
using System.Collections.Generic;
/*
g.本次选择阵法类型
var int battleType;

g.本次选择上阵英雄列表
var  List<long> heroKeys;

g.反馈码
var int feedback;

g.选填数据长度
var  short optionalSize;

g.选填数据内容
var byte[] optionalData;
*/

using System;

public class GC_Init_Battle_Array_Msg
{
    public int battleType;
    public List<long> heroKeys = new List<long>();
    public int feedback;
    public short optionalSize;
    public byte[] optionalData;

    public void Read(MsgReader reader)
    {
        battleType = reader.readInt();
        // The count is read once as the loop bound, so a count of zero or less adds nothing. Keys
        // are appended to whatever heroKeys already holds.
        for (int i = 0, size = reader.readInt(); i < size; ++i)
        {
            heroKeys.Add(reader.readLong());
        }
        feedback = reader.readInt();
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }
    }
    public void Write(MsgWriter writer)
    {
        writer.writeInt(battleType);
        writer.writeInt(heroKeys.Count);
        for (int i = 0, size = heroKeys.Count; i < size; ++i)
        {
            writer.writeLong(heroKeys[i]);
        }
        writer.writeInt(feedback);
        // Only a consistent pair is written. With optionalSize 4 and a 3-byte array, just a zero
        // length goes out and the bytes are dropped.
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
