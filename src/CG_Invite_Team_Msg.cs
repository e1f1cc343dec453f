/*
 * Serializes the int type, then the optional byte block. The value is passed through without any
 * range check.
 */
using UnityEngine;

//邀请队伍
public class CG_Invite_Team_Msg {


    //战队类型： 1为pvp 1vs1 2vs2
    public int type;
    public short optionalSize;
    public byte[] optionalData;


    public CG_Invite_Team_Msg() {
    }

    public void Read(MsgReader reader) {
        type = reader.readInt();
        optionalSize = reader.readShort();
        // A short length of zero or below reads no bytes and leaves optionalData unchanged.
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer) {
		writer.writeInt(type);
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
