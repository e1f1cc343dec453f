/*
 * Has no fixed fields; only the optional byte block is serialized, a short length followed by that
 * many bytes.
 */
using UnityEngine;

//获取报名列表
public class CG_Get_SignupRoleList_Msg {



    public short optionalSize;
    public byte[] optionalData;


    public CG_Get_SignupRoleList_Msg() {
    }

    public void Read(MsgReader reader) {
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer) {
        // A null array, a zero size, or a length differing from optionalSize is written as a zero
        // length.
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
