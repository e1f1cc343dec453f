/*
 * Converts a club log list to and from the stream. The order is an int, an int count of log
 * entries, each read or written by the entry itself, then a short-length optional byte block.
 */
using System.Collections.Generic;
using System;

public class GC_Load_Club_Log_Info_Msg {
	public int feedback;
	public List<LogInfoBean> logInfoList = new List<LogInfoBean>();
	public short optionalSize;
	public byte[] optionalData;
	
	public void Read(MsgReader reader) {
		feedback = reader.readInt();
		// A fresh entry is built and read for each count step. A count of zero or less reads no
		// entries, and results are appended to the existing list.
		for (int i = 0, size = reader.readInt(); i < size; ++i) {
			LogInfoBean l = new LogInfoBean();
			l.Read(reader);
			logInfoList.Add(l);
		}
		optionalSize = reader.readShort();
		if (optionalSize > 0) {
			optionalData = reader.readBytes (optionalSize);
		}
	}
	public void Write(MsgWriter writer) {
		writer.writeInt(feedback);
		writer.writeInt(logInfoList.Count);
		for (int i = 0, size = logInfoList.Count; i < size; ++i) {
			logInfoList [i].Write (writer);
		}
		if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort(0);
		} else {
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}
