/*
 * Converts a list of function entries to and from the stream. The order is an int, an int count,
 * then each entry's own encoding in turn, and finally a short-length optional byte block.
 */
using System.Collections.Generic;
using System;

public class GC_Load_OpenFunction_Msg {
	public int feedback;
	public List<OpenFunctionBean> openFunctionList = new List<OpenFunctionBean>();
	public short optionalSize;
	public byte[] optionalData;
	
	public void Read(MsgReader reader) {
		feedback = reader.readInt();
		// Each entry consumes its own bytes through its Read. The list grows by one entry per
		// count step, on top of anything already held.
		for (int i = 0, size = reader.readInt(); i < size; ++i) {
			OpenFunctionBean o = new OpenFunctionBean();
			o.Read(reader);
			openFunctionList.Add(o);
		}
		optionalSize = reader.readShort();
		if (optionalSize > 0) {
			optionalData = reader.readBytes (optionalSize);
		}
	}
	public void Write(MsgWriter writer) {
		writer.writeInt(feedback);
		writer.writeInt(openFunctionList.Count);
		for (int i = 0, size = openFunctionList.Count; i < size; ++i) {
			openFunctionList [i].Write (writer);
		}
		if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort(0);
		} else {
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}
