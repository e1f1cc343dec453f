/*
 * Decodes and encodes a world boss state reply: feedback, bossId and five more ints, two longs, an
 * int-counted BossRole ranking list and the optional trailer. Both methods place every scalar
 * before the list, unlike the property declarations, where bossRankList sits second.
 */
using System.Collections.Generic;

public class GC_Show_Year_World_Boss_Data_Msg{

	public int feedback { get; set; }

	public int bossId { get; set; }

	public List<BossRole> bossRankList { get; set; }

	public int fightNum { get; set; }

	public int beginHour { get; set; }

	public int endHour { get; set; }

	public int buNum { get; set; }

	public int myRank { get; set; }

	public long myHurt { get; set; }

	public long nowTime { get; set; }

	public short optionalSize { get; set; }

	public byte[] optionalData { get; set; }

	public GC_Show_Year_World_Boss_Data_Msg() {
		bossRankList = new List<BossRole>();
	}

	public void Read(MsgReader reader) { 
		feedback = reader.readInt();
		bossId = reader.readInt();
		fightNum = reader.readInt();
		beginHour = reader.readInt();
		endHour = reader.readInt();
		buNum = reader.readInt();
		myRank = reader.readInt();
		// myHurt and nowTime are the two long fields and close the scalar block, and the BossRole
		// count is read right after them.
		myHurt = reader.readLong();
		nowTime = reader.readLong();
		int bossRankListLen = reader.readInt();
		for (int i = 0; i < bossRankListLen; i++) {
			BossRole bossRankListVal = new BossRole();
			bossRankListVal.Read(reader); 
			bossRankList.Add(bossRankListVal);
		}
		optionalSize = reader.readShort();
		if(optionalSize > 0) {
			optionalData = reader.readBytes(optionalSize);
		}
		 
	}

	public void Write(MsgWriter writer) {
		writer.writeInt(feedback); 
		writer.writeInt(bossId); 
		writer.writeInt(fightNum); 
		writer.writeInt(beginHour); 
		writer.writeInt(endHour); 
		writer.writeInt(buNum); 
		writer.writeInt(myRank); 
		writer.writeLong(myHurt); 
		writer.writeLong(nowTime); 
		// Each BossRole writes itself through the same writer, so its own layout must match its
		// Read for the trailer that follows to be found.
		int bossRankListLen = bossRankList.Count;
		writer.writeInt(bossRankListLen);
		if(bossRankListLen > 0) {
			for(int bossRankListIndex = 0;bossRankListIndex < bossRankListLen;bossRankListIndex++) {
				bossRankList[bossRankListIndex].Write(writer);
			}
		}
		if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort(0);
		}else {
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}
