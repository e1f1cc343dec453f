/*
 * Serializes recruitId, recruitType and isFree as three ints, then the optional byte block. The
 * values pass through unchecked, so the allowed ranges named on the fields are not enforced here.
 */
using UnityEngine;

//聘用名将
public class CG_Hero_Recruit_Msg {


    //标签Id
    public int recruitId;
    //招募模式,1为普通模式 2高级模式,3累计模式
    public int recruitType;
    //玩家是否白嫖，1为白嫖，0非
    public int isFree;
    public short optionalSize;
    public byte[] optionalData;


    public CG_Hero_Recruit_Msg() {
    }

    public void Read(MsgReader reader) {
        recruitId = reader.readInt();
        recruitType = reader.readInt();
        isFree = reader.readInt();
        // A short length of zero or below reads no bytes and leaves optionalData as it was.
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer) {
		writer.writeInt(recruitId);
		writer.writeInt(recruitType);
		writer.writeInt(isFree);
        // Optional data goes out only when optionalSize is non-zero and matches optionalData's
        // length; otherwise 0 is written.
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
