/*
 * Serializes the string invitationnum through readUTF and writeUTF, followed by the optional
 * short-length byte block.
 */
using UnityEngine;

//邀请好友
public class CG_Invitation_Msg {


    //被邀请人邀请码
    public string invitationnum;
    public short optionalSize;
    public byte[] optionalData;


    public CG_Invitation_Msg() {
    }

    public void Read(MsgReader reader) {
        invitationnum = reader.readUTF();
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer) {
		writer.writeUTF(invitationnum);
        // A null array, a zero size, or a length differing from optionalSize is written as a lone
        // zero short.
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
