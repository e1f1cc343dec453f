/*
 * Carries only the optional byte block: a short length, then that many bytes when the length is
 * positive.
 */
using UnityEngine;

//查看主赛程
public class CG_Get_MainContestInfo_Msg {



    public short optionalSize;
    public byte[] optionalData;


    public CG_Get_MainContestInfo_Msg() {
    }

    public void Read(MsgReader reader) {
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer) {
        // A mismatched, zero or null optional payload is replaced on output by a zero length with
        // no bytes.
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
