/*
 * Serializes uid as a long, serverID as an int and serverName as a string, then the optional byte
 * block. The string length comes from readUTF and writeUTF, so both sides must agree on its
 * encoding for the trailing short to line up.
 */
using UnityEngine;

//跪求玩家
public class CG_Kneel_Msg {


    //玩家ID
    public long uid;
    //服务器ID
    public int serverID;
    //服务器名称
    public string serverName;
    public short optionalSize;
    public byte[] optionalData;


    public CG_Kneel_Msg() {
    }

    public void Read(MsgReader reader) {
        uid = reader.readLong();
        serverID = reader.readInt();
        serverName = reader.readUTF();
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer) {
		writer.writeLong(uid);
		writer.writeInt(serverID);
		writer.writeUTF(serverName);
        // Optional data goes out only when optionalSize is non-zero and matches optionalData's
        // length; otherwise a zero length is written.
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
