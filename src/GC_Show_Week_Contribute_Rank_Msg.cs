/*
 * Serializes a weekly contribution ranking: feedback, rankType and contribute ints, an int-counted
 * list of ClubWarRankInfo records, then the optional trailer. Read and Write keep that order, so
 * the three leading ints are told apart only by position.
 */
using System.Collections.Generic;

public class GC_Show_Week_Contribute_Rank_Msg{

	public int feedback { get; set; }

	public int rankType { get; set; }

	public int contribute { get; set; }

	public List<ClubWarRankInfo> rankList { get; set; }

	public short optionalSize { get; set; }

	public byte[] optionalData { get; set; }

	public GC_Show_Week_Contribute_Rank_Msg() {
		rankList = new List<ClubWarRankInfo>();
	}

	public void Read(MsgReader reader) { 
		feedback = reader.readInt();
		rankType = reader.readInt();
		contribute = reader.readInt();
		int rankListLen = reader.readInt();
		for (int i = 0; i < rankListLen; i++) {
			ClubWarRankInfo rankListVal = new ClubWarRankInfo();
			rankListVal.Read(reader); 
			rankList.Add(rankListVal);
		}
		optionalSize = reader.readShort();
		if(optionalSize > 0) {
			optionalData = reader.readBytes(optionalSize);
		}
		 
	}

	public void Write(MsgWriter writer) {
		writer.writeInt(feedback); 
		writer.writeInt(rankType); 
		writer.writeInt(contribute); 
		int rankListLen = rankList.Count;
		writer.writeInt(rankListLen);
		if(rankListLen > 0) {
			for(int rankListIndex = 0;rankListIndex < rankListLen;rankListIndex++) {
				rankList[rankListIndex].Write(writer);
			}
		}
		// When optionalSize is 0, optionalData is null, or their lengths differ, only a short 0 is
		// written, so a reader sees an empty trailer. Otherwise the size and exactly that many
		// bytes follow.
		if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort(0);
		}else {
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}
