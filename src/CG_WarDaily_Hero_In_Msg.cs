/*
 * Sends a warDailyType and a count-prefixed list of HeroXYInfo entries, each serialized by its own
 * Read/Write, then the optional byte trailer.
 */
using UnityEngine;
using System.Collections.Generic;

public class CG_WarDaily_Hero_In_Msg{

	public int warDailyType;
	public short optionalSize;
	public byte[] optionalData;
	public List<HeroXYInfo> HeroXYInfoList=new List<HeroXYInfo>();
	public CG_WarDaily_Hero_In_Msg(){
	}

	public void Read(MsgReader reader) {
		warDailyType= reader.readInt();
		// The int count tells how many HeroXYInfo records follow; a zero or negative count reads
		// none.
		int HeroXYInfoListCount = reader.readInt();
		for (int i = 0; i < HeroXYInfoListCount; i++) {
			HeroXYInfo heroInfo = new HeroXYInfo ();
			heroInfo.Read (reader);
			// Entries are appended, so calling Read twice on one instance keeps the first batch
			// too.
			HeroXYInfoList.Add (heroInfo);
		}
		optionalSize= reader.readShort();
		if (optionalSize > 0) {
			optionalData = reader.readBytes (optionalSize);
		}
	}

	public void Write(MsgWriter writer) {
		writer.writeInt (warDailyType);
		int headCnt = HeroXYInfoList.Count;
		writer.writeInt (headCnt);
		for (int i = 0; i < headCnt; i++) {
			HeroXYInfoList [i].Write (writer);
		}

		if (optionalSize==0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort (0);
		}else{
			writer.writeShort (optionalSize);
			writer.writeBytes (optionalData);
		}
	}
}
