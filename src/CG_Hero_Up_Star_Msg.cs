/*
 * Serializes heroId as an int and material1Key as a long, then three count-prefixed lists of long
 * keys, then the optional byte block. Read and Write visit the three lists in the same order, so
 * each count is followed by exactly that many 8-byte keys before the next count begins.
 */
using UnityEngine;
using System.Collections.Generic;

//名将升星
public class CG_Hero_Up_Star_Msg {


    //名将TID
    public int heroId;
    //英雄材料Key
    public long material1Key;
    //列表，英雄材料Key
    public List<long> material2Keys = new List<long>();
    //列表，英雄材料Key
    public List<long> material3Keys = new List<long>();
    //列表，英雄材料Key
    public List<long> material4Keys = new List<long>();
    public short optionalSize;
    public byte[] optionalData;


    public CG_Hero_Up_Star_Msg() {
    }

    public void Read(MsgReader reader) {
        heroId = reader.readInt();
        material1Key = reader.readLong();
        {
            int len;
            // Each list starts with an int count. Keys are appended, so a reused instance keeps
            // its earlier keys, and a count of zero or less adds none.
            len = reader.readInt();
            for (int i = 0; i < len; i++) {
                material2Keys.Add(reader.readLong());
            }
        }
        {
            int len;
            // This count is read only after all material2Keys entries are consumed, so a wrong
            // earlier count misaligns everything after it.
            len = reader.readInt();
            for (int i = 0; i < len; i++) {
                material3Keys.Add(reader.readLong());
            }
        }
        {
            int len;
            len = reader.readInt();
            for (int i = 0; i < len; i++) {
                material4Keys.Add(reader.readLong());
            }
        }
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer) {
		writer.writeInt(heroId);
		writer.writeLong(material1Key);
		{
			int len;
			// The count written is the list's size. For example, keys 7 and 9 give 2, 7, 9, and an
			// empty list gives just 0.
			len = material2Keys.Count;
			writer.writeInt(len);
			for (int i = 0; i < len; i++) {
				writer.writeLong(material2Keys[i]);
			}
		}
		{
			int len;
			len = material3Keys.Count;
			writer.writeInt(len);
			for (int i = 0; i < len; i++) {
				writer.writeLong(material3Keys[i]);
			}
		}
		{
			int len;
			len = material4Keys.Count;
			writer.writeInt(len);
			for (int i = 0; i < len; i++) {
				writer.writeLong(material4Keys[i]);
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
