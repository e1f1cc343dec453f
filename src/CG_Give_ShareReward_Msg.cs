/*
 * Serializes the int shareid, then the optional short-length byte block, in matching order for
 * Read and Write.
 */
using UnityEngine;

//呼朋唤友-领取分享奖励
public class CG_Give_ShareReward_Msg {


    //分享成果的奖励ids
    public int shareid;
    public short optionalSize;
    public byte[] optionalData;


    public CG_Give_ShareReward_Msg() {
    }

    public void Read(MsgReader reader) {
        shareid = reader.readInt();
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer) {
		writer.writeInt(shareid);
        // For example, optionalSize 2 with a null array writes 0. Bytes are sent only on an exact,
        // non-zero length match.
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
