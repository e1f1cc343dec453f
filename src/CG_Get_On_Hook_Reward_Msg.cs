/*
 * Serializes the int rewardType, then the optional short-length byte block, in matching order for
 * Read and Write.
 */
using UnityEngine;

//领取挂机收益
public class CG_Get_On_Hook_Reward_Msg {


    //领取挂机收益类型
    public int rewardType;
    public short optionalSize;
    public byte[] optionalData;


    public CG_Get_On_Hook_Reward_Msg() {
    }

    public void Read(MsgReader reader) {
        rewardType = reader.readInt();
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer) {
		writer.writeInt(rewardType);
        // Bytes are written only when optionalSize is non-zero and equals the array length;
        // otherwise a single zero short stands in.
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
