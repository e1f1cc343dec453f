/*
 * Serializes uid as a long and serverID as an int, then the optional byte block. Read and Write
 * must keep the long-then-int order so the offsets match.
 */
using UnityEngine;

//名将战挑战
public class CG_Ladder_Challenge_Msg {


    //被挑战玩家ID
    public long uid;
    //被挑战玩家服务器ID
    public int serverID;
    public short optionalSize;
    public byte[] optionalData;


    public CG_Ladder_Challenge_Msg() {
    }

    public void Read(MsgReader reader) {
        uid = reader.readLong();
        serverID = reader.readInt();
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer) {
		writer.writeLong(uid);
		writer.writeInt(serverID);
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
