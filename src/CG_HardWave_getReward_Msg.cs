/*
 * Serializes chapterId then rewardId as ints, followed by the optional byte block. Read and Write
 * must keep this order so the two ids are not swapped.
 */
using UnityEngine;

//领取成就奖励
public class CG_HardWave_getReward_Msg {


    //影响章节ID
    public int chapterId;
    //影响成就ID
    public int rewardId;
    public short optionalSize;
    public byte[] optionalData;


    public CG_HardWave_getReward_Msg() {
    }

    public void Read(MsgReader reader) {
        chapterId = reader.readInt();
        rewardId = reader.readInt();
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer) {
		writer.writeInt(chapterId);
		writer.writeInt(rewardId);
        // Bytes follow only when optionalSize is non-zero and equals the array length; otherwise a
        // zero length is written.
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
