/*
 * Serializes the int waveId, then the optional short-length byte block, in matching order for Read
 * and Write.
 */
using UnityEngine;

//驻扎角色列表
public class CG_Income_StationedInfo_Msg {


    //战旗驻扎地块，为0查询全部
    public int waveId;
    public short optionalSize;
    public byte[] optionalData;


    public CG_Income_StationedInfo_Msg() {
    }

    public void Read(MsgReader reader) {
        waveId = reader.readInt();
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer) {
		writer.writeInt(waveId);
        // Optional data goes out only when optionalSize is non-zero and matches optionalData's
        // length; otherwise a single zero short is written.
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
