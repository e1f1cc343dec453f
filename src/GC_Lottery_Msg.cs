/*
 * Converts a lottery result to and from the stream. The five scalars, one of them a long, are sent
 * before both lists, in a different order from the field declarations. Then come the reward list
 * and the luck list, each count-prefixed and encoded by its elements. The optional byte block
 * comes last.
 */
using System.Collections.Generic;
using System;

public class GC_Lottery_Msg {
	public int feedback;
	public List<LotteryRewardInfo> lotteryRewardList = new List<LotteryRewardInfo>();
	public List<LotteryLuckInfo> lotteryLuckList = new List<LotteryLuckInfo>();
	public int id;
	public int leftTimes;
	public long freeCdTime;
	public int luck;
	public int luckypropsid;
	public short optionalSize;
	public byte[] optionalData;
	
	public void Read(MsgReader reader) {
		feedback = reader.readInt();
		id = reader.readInt();
		leftTimes = reader.readInt();
		freeCdTime = reader.readLong();
		luck = reader.readInt();
		luckypropsid = reader.readInt();
		// The reward list must be read before the luck list. Both loops use the same variable
		// name, but each is scoped to its own loop.
		for (int i = 0, size = reader.readInt(); i < size; ++i) {
			LotteryRewardInfo l = new LotteryRewardInfo();
			l.Read(reader);
			lotteryRewardList.Add(l);
		}
		for (int i = 0, size = reader.readInt(); i < size; ++i) {
			LotteryLuckInfo l = new LotteryLuckInfo();
			l.Read(reader);
			lotteryLuckList.Add(l);
		}
		optionalSize = reader.readShort();
		if (optionalSize > 0) {
			optionalData = reader.readBytes (optionalSize);
		}
	}
	public void Write(MsgWriter writer) {
		writer.writeInt(feedback);
		writer.writeInt(id);
		writer.writeInt(leftTimes);
		writer.writeLong(freeCdTime);
		writer.writeInt(luck);
		writer.writeInt(luckypropsid);
		writer.writeInt(lotteryRewardList.Count);
		for (int i = 0, size = lotteryRewardList.Count; i < size; ++i) {
			lotteryRewardList [i].Write (writer);
		}
		writer.writeInt(lotteryLuckList.Count);
		for (int i = 0, size = lotteryLuckList.Count; i < size; ++i) {
			lotteryLuckList [i].Write (writer);
		}
		// A zero length is written with no bytes unless optionalData exists and is exactly
		// optionalSize long.
		if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort(0);
		} else {
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}
