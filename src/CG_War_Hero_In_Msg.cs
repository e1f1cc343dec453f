/*
 * Sends LevelId and waveId, then a count-prefixed list of HeroXYInfo records, each written and
 * read by the element itself, and finally the optional byte trailer.
 */
using UnityEngine;
using System.Collections.Generic;

public class CG_War_Hero_In_Msg{

	public int LevelId;
	public int waveId;
	public short optionalSize;
	public byte[] optionalData;
	public List<HeroXYInfo> HeroXYInfoList=new List<HeroXYInfo>();
	public CG_War_Hero_In_Msg(){
	}

	public void Read(MsgReader reader) {
		LevelId= reader.readInt();
		waveId= reader.readInt();
		// A count of 0 yields an empty list; elements are appended, so a reused instance keeps
		// prior entries.
		int HeroXYInfoListCount = reader.readInt();
		for (int i = 0; i < HeroXYInfoListCount; i++) {
			HeroXYInfo heroInfo = new HeroXYInfo ();
			heroInfo.Read (reader);
			HeroXYInfoList.Add (heroInfo);
		}
		optionalSize= reader.readShort();
		if (optionalSize > 0) {
			optionalData = reader.readBytes (optionalSize);
		}
	}

	public void Write(MsgWriter writer) {
		writer.writeInt (LevelId);
		writer.writeInt (waveId);
		// The count is taken from the list so the prefix equals the number of records the loop
		// writes.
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
