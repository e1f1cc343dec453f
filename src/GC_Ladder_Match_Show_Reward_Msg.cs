/*
 * Converts a reward-display response to and from the stream. After the int comes a count-prefixed
 * list of ints, then a short-length optional byte block. Read and Write must keep this order in
 * step.
 */
using System.Collections.Generic;
/*
g.反馈码
var int feedback;

g.可领取奖励列表
var  List<int> rewardInfos;

g.选填数据长度
var  short optionalSize;

g.选填数据内容
var byte[] optionalData;
*/

using System;

public class GC_Ladder_Match_Show_Reward_Msg
{
    public int feedback;
    public List<int> rewardInfos = new List<int>();
    public short optionalSize;
    public byte[] optionalData;


    public void Read(MsgReader reader)
    {
        feedback = reader.readInt();
        // The count read here bounds the loop; each entry is one int. Entries are appended, not
        // replacing earlier contents.
        for (int i = 0, size = reader.readInt(); i < size; ++i)
        {
            rewardInfos.Add(reader.readInt());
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
        writer.writeInt(rewardInfos.Count);
        for (int i = 0, size = rewardInfos.Count; i < size; ++i)
        {
            writer.writeInt(rewardInfos[i]);
        }
        // Bytes are written only when optionalData is present and exactly optionalSize long.
        // Otherwise only a zero length is written, so the reader takes no bytes.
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
