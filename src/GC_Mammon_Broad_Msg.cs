/*
 * Converts a broadcast list to and from the stream. The order is an int, an int count of entries
 * that encode themselves, then a short-length optional byte block.
 */
using System.Collections.Generic;
using System;

public class GC_Mammon_Broad_Msg {
	public int feedback;
	public List<Rolemammon> mammonList = new List<Rolemammon>();
	public short optionalSize;
	public byte[] optionalData;
	
	public void Read(MsgReader reader) {
		feedback = reader.readInt();
		// One new entry is created and read per count step. A count of zero or less adds none, and
		// entries are appended.
		for (int i = 0, size = reader.readInt(); i < size; ++i) {
			Rolemammon r = new Rolemammon();
			r.Read(reader);
			mammonList.Add(r);
		}
		optionalSize = reader.readShort();
		if (optionalSize > 0) {
			optionalData = reader.readBytes (optionalSize);
		}
	}
	public void Write(MsgWriter writer) {
		writer.writeInt(feedback);
		writer.writeInt(mammonList.Count);
		for (int i = 0, size = mammonList.Count; i < size; ++i) {
			mammonList [i].Write (writer);
		}
		if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort(0);
		} else {
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}
