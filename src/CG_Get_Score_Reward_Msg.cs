/*
 * Serializes scoreId then clubId as ints, followed by the optional byte block. Swapping the order
 * on one side alone would pair each value with the wrong field.
 */
using UnityEngine;

//领取积分奖励
public class CG_Get_Score_Reward_Msg {


    //scoreId
    public int scoreId;
    //clubId
    public int clubId;
    public short optionalSize;
    public byte[] optionalData;


    public CG_Get_Score_Reward_Msg() {
    }

    public void Read(MsgReader reader) {
        scoreId = reader.readInt();
        clubId = reader.readInt();
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer) {
		writer.writeInt(scoreId);
		writer.writeInt(clubId);
        // Optional data goes out only when optionalSize is non-zero and matches optionalData's
        // length; otherwise a zero length is written.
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
