/*
 * Carries only the optional byte block: a short length, then that many bytes when the length is
 * positive.
 */
using UnityEngine;

//查看邀请好友
public class CG_Get_Invitation_Msg {



    public short optionalSize;
    public byte[] optionalData;


    public CG_Get_Invitation_Msg() {
    }

    public void Read(MsgReader reader) {
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer) {
        // A null array, a zero size, or a length that differs from optionalSize is written as a
        // lone zero short.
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
