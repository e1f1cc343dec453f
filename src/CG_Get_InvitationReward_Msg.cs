/*
 * Serializes the int invitationid, then the optional byte block. Read and Write keep this order so
 * the two stay compatible.
 */
using UnityEngine;

//领取奖励
public class CG_Get_InvitationReward_Msg {


    //invitationid
    public int invitationid;
    public short optionalSize;
    public byte[] optionalData;


    public CG_Get_InvitationReward_Msg() {
    }

    public void Read(MsgReader reader) {
        invitationid = reader.readInt();
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer) {
		writer.writeInt(invitationid);
        // For example, optionalSize 5 with a 5-byte array writes 5 and the bytes. Any mismatch or
        // null writes just 0.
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
