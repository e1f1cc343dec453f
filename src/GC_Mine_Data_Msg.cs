/*
 * Converts one mine's state to and from the stream. The order is an int, two longs, two strings,
 * and nine ints, then a count-prefixed helper list whose entries encode themselves, and the
 * optional byte block last.
 */
using System.Collections.Generic;
using System;

public class GC_Mine_Data_Msg {
	public int feedback;
	public long uid;
	public long fightPower;
	public string clubFlag;
	public string name;
	public int level;
	public int viplvl;
	public int mineId;
	public int time;
	public int setTime;
	public int speed;
	public int timeAddition;
	public List<HelperData> helperList = new List<HelperData>();
	public int outPut;
	public int caRob;
	public short optionalSize;
	public byte[] optionalData;
	
	public void Read(MsgReader reader) {
		feedback = reader.readInt();
		uid = reader.readLong();
		fightPower = reader.readLong();
		// Two strings are read in UTF form, matching the writeUTF calls in Write.
		clubFlag = reader.readUTF();
		name = reader.readUTF();
		level = reader.readInt();
		viplvl = reader.readInt();
		mineId = reader.readInt();
		time = reader.readInt();
		setTime = reader.readInt();
		speed = reader.readInt();
		timeAddition = reader.readInt();
		// outPut and caRob are read before the helper list, although helperList is declared
		// between timeAddition and outPut. Write follows the same order.
		outPut = reader.readInt();
		caRob = reader.readInt();
		for (int i = 0, size = reader.readInt(); i < size; ++i) {
			HelperData h = new HelperData();
			h.Read(reader);
			helperList.Add(h);
		}
		optionalSize = reader.readShort();
		if (optionalSize > 0) {
			optionalData = reader.readBytes (optionalSize);
		}
	}
	public void Write(MsgWriter writer) {
		writer.writeInt(feedback);
		writer.writeLong(uid);
		writer.writeLong(fightPower);
		writer.writeUTF(clubFlag);
		writer.writeUTF(name);
		writer.writeInt(level);
		writer.writeInt(viplvl);
		writer.writeInt(mineId);
		writer.writeInt(time);
		writer.writeInt(setTime);
		writer.writeInt(speed);
		writer.writeInt(timeAddition);
		writer.writeInt(outPut);
		writer.writeInt(caRob);
		writer.writeInt(helperList.Count);
		for (int i = 0, size = helperList.Count; i < size; ++i) {
			helperList [i].Write (writer);
		}
		// A zero length alone is written unless optionalData exists and its length equals
		// optionalSize.
		if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort(0);
		} else {
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}
