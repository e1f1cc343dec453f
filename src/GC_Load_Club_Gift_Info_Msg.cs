/*
 * Converts a club gift summary to and from the stream. The wire order differs from the field
 * order: the two counters come right after the int, before the three lists. Each list is an int
 * count followed by elements that read and write themselves through the same reader or writer. The
 * optional byte block comes last.
 */
using System.Collections.Generic;
using System;

public class GC_Load_Club_Gift_Info_Msg {
	public int feedback;
	public List<RoleGiftInfoBean> roleGiftInfoList = new List<RoleGiftInfoBean>();
	public List<MyGiftInfoBean> myGiftInfoList = new List<MyGiftInfoBean>();
	public List<ClubGiftInfoBean> clubGiftInfoList = new List<ClubGiftInfoBean>();
	public int sendTimes;
	public int getTimes;
	public short optionalSize;
	public byte[] optionalData;
	
	public void Read(MsgReader reader) {
		feedback = reader.readInt();
		sendTimes = reader.readInt();
		getTimes = reader.readInt();
		// The three lists are read strictly in this order, each with its own count. Swapping any
		// two would misread every later byte.
		for (int i = 0, size = reader.readInt(); i < size; ++i) {
			RoleGiftInfoBean r = new RoleGiftInfoBean();
			r.Read(reader);
			roleGiftInfoList.Add(r);
		}
		for (int i = 0, size = reader.readInt(); i < size; ++i) {
			MyGiftInfoBean m = new MyGiftInfoBean();
			m.Read(reader);
			myGiftInfoList.Add(m);
		}
		for (int i = 0, size = reader.readInt(); i < size; ++i) {
			ClubGiftInfoBean c = new ClubGiftInfoBean();
			c.Read(reader);
			clubGiftInfoList.Add(c);
		}
		optionalSize = reader.readShort();
		if (optionalSize > 0) {
			optionalData = reader.readBytes (optionalSize);
		}
	}
	public void Write(MsgWriter writer) {
		writer.writeInt(feedback);
		writer.writeInt(sendTimes);
		writer.writeInt(getTimes);
		writer.writeInt(roleGiftInfoList.Count);
		for (int i = 0, size = roleGiftInfoList.Count; i < size; ++i) {
			roleGiftInfoList [i].Write (writer);
		}
		writer.writeInt(myGiftInfoList.Count);
		for (int i = 0, size = myGiftInfoList.Count; i < size; ++i) {
			myGiftInfoList [i].Write (writer);
		}
		writer.writeInt(clubGiftInfoList.Count);
		for (int i = 0, size = clubGiftInfoList.Count; i < size; ++i) {
			clubGiftInfoList [i].Write (writer);
		}
		// Only a matching optionalSize and array produce bytes; otherwise a zero length is
		// written.
		if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort(0);
		} else {
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}
