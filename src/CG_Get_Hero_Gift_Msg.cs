/*
 * Serializes three ints, a count-prefixed list of RewardData records and the optional byte block.
 * Read and Write walk them in one fixed order, and each RewardData reads and writes its own bytes.
 */
using UnityEngine;
using System.Collections.Generic;

//获取武将异动地图
public class CG_Get_Hero_Gift_Msg {


    //返利状态
    public int feedback;
    //异动类型
    public int type;
    //配置表ID
    public int id;
    //奖励List
    public List<RewardData> rewardList = new List<RewardData>();
    public short optionalSize;
    public byte[] optionalData;


    public CG_Get_Hero_Gift_Msg() {
    }

    public void Read(MsgReader reader) {
        feedback = reader.readInt();
        type = reader.readInt();
        id = reader.readInt();
        {
            int len;
            // The int count comes first. Entries are appended, so reading into a reused instance
            // keeps the earlier rewards. A count of zero or less adds none.
            len = reader.readInt();
            for (int i = 0; i < len; i++) {
				RewardData v;
				v = new RewardData();
                v.Read(reader);
                rewardList.Add(v);
            }
        }
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer) {
		writer.writeInt(feedback);
		writer.writeInt(type);
		writer.writeInt(id);
		{
			int len;
			// The count is the list's current size. For example, two rewards write 2 followed by
			// two RewardData records.
			len = rewardList.Count;
			writer.writeInt(len);
			for (int i = 0; i < len; i++) {
				rewardList[i].Write(writer);
			}
		}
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
