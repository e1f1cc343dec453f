/*
 * Carries only the optional byte block: a short length, then that many bytes when the length is
 * positive.
 */
using UnityEngine;

//pm_获取历史系统广播信息
public class CG_Get_SystemBroadcastList_Msg {



    public short optionalSize;
    public byte[] optionalData;


    public CG_Get_SystemBroadcastList_Msg() {
    }

    public void Read(MsgReader reader) {
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer) {
        // When the data is missing or its length disagrees with optionalSize, a zero length is
        // sent with no bytes after it.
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
