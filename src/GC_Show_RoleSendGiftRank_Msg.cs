/*
 * Decodes and encodes a gift ranking response: feedback and rankType ints, an int-counted list of
 * ClubGiftRankBean records, and a trailer of a short length plus raw bytes. Read and Write walk
 * the same sequence, so they must change together.
 */
using System.Collections.Generic;

public class GC_Show_RoleSendGiftRank_Msg{

	public int feedback { get; set; }

	public int rankType { get; set; }

	public List<ClubGiftRankBean> clubGiftRankList { get; set; }

	public short optionalSize { get; set; }

	public byte[] optionalData { get; set; }

	public GC_Show_RoleSendGiftRank_Msg() {
		clubGiftRankList = new List<ClubGiftRankBean>();
	}

	public void Read(MsgReader reader) { 
		feedback = reader.readInt();
		rankType = reader.readInt();
		int clubGiftRankListLen = reader.readInt();
		for (int i = 0; i < clubGiftRankListLen; i++) {
			ClubGiftRankBean clubGiftRankListVal = new ClubGiftRankBean();
			clubGiftRankListVal.Read(reader); 
			clubGiftRankList.Add(clubGiftRankListVal);
		}
		optionalSize = reader.readShort();
		if(optionalSize > 0) {
			optionalData = reader.readBytes(optionalSize);
		}
		 
	}

	public void Write(MsgWriter writer) {
		writer.writeInt(feedback); 
		writer.writeInt(rankType); 
		int clubGiftRankListLen = clubGiftRankList.Count;
		writer.writeInt(clubGiftRankListLen);
		if(clubGiftRankListLen > 0) {
			for(int clubGiftRankListIndex = 0;clubGiftRankListIndex < clubGiftRankListLen;clubGiftRankListIndex++) {
				clubGiftRankList[clubGiftRankListIndex].Write(writer);
			}
		}
		// The trailer is sent only when optionalData is non-null and its length equals a nonzero
		// optionalSize. For example, optionalSize 4 with a 3-byte array, or with a null array,
		// writes a single short 0 and no bytes.
		if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort(0);
		}else {
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}
