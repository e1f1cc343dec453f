/*
 * Carries only the optional byte block: a short length, then that many bytes when the length is
 * positive.
 */
using UnityEngine;

//查看个赛赛程
public class CG_Get_SelfScheduleInfo_Msg {



    public short optionalSize;
    public byte[] optionalData;


    public CG_Get_SelfScheduleInfo_Msg() {
    }

    public void Read(MsgReader reader) {
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer) {
        // For example, size 1 with a 1-byte array writes 1 and that byte. Otherwise 0 is written.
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
