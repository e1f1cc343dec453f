/*
 * Serializes a count-prefixed list of ints, id, followed by the optional byte block, in the same
 * order on both sides.
 */
using UnityEngine;
using System.Collections.Generic;

//名将每日匹配战役，及历史奖励
public class CG_Ladder_Match_Get_Reward_Msg {


    //战役Id
    public List<int> id = new List<int>();
    public short optionalSize;
    public byte[] optionalData;


    public CG_Ladder_Match_Get_Reward_Msg() {
    }

    public void Read(MsgReader reader) {
        {
            int len;
            // The int count is read first, then that many ints are appended. A reused instance
            // keeps its earlier ids, and a count of zero or less adds nothing.
            len = reader.readInt();
            for (int i = 0; i < len; i++) {
                id.Add(reader.readInt());
            }
        }
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer) {
		{
			int len;
			// The count is the list's size. For example, ids 3, 5 and 8 write 3 then the three
			// values, and an empty list writes only 0.
			len = id.Count;
			writer.writeInt(len);
			for (int i = 0; i < len; i++) {
				writer.writeInt(id[i]);
			}
		}
        // Bytes follow only when optionalSize is non-zero and equals the array length; otherwise a
        // zero short is written.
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
