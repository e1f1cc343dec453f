/*
 * Serializes six ints, the string invitationnum and the optional byte block. Read and Write share
 * one fixed order, so inserting a field on one side shifts every later value on the other.
 */
using UnityEngine;

//分享
public class CG_Get_Share_Msg {


    //feedback
    public int feedback;
    //invitationcount
    public int invitationcount;
    //yestodayactivecount
    public int yestodayactivecount;
    //todayactivecount
    public int todayactivecount;
    //invitationstatus
    public int invitationstatus;
    //getactionstatus
    public int getactionstatus;
    //邀请码
    public string invitationnum;
    public short optionalSize;
    public byte[] optionalData;


    public CG_Get_Share_Msg() {
    }

    public void Read(MsgReader reader) {
        feedback = reader.readInt();
        invitationcount = reader.readInt();
        yestodayactivecount = reader.readInt();
        todayactivecount = reader.readInt();
        invitationstatus = reader.readInt();
        getactionstatus = reader.readInt();
        // The string sits between the ints and the optional block, so its encoding via readUTF and
        // writeUTF must match for the trailing short length to line up.
        invitationnum = reader.readUTF();
        optionalSize = reader.readShort();
        // A length of zero or below reads no bytes and leaves optionalData as it was.
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer) {
		writer.writeInt(feedback);
		writer.writeInt(invitationcount);
		writer.writeInt(yestodayactivecount);
		writer.writeInt(todayactivecount);
		writer.writeInt(invitationstatus);
		writer.writeInt(getactionstatus);
		writer.writeUTF(invitationnum);
        // Bytes follow only when optionalSize is non-zero and equals the array length. For
        // example, size 6 with a 6-byte array writes 6 and the bytes; any mismatch writes 0.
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
