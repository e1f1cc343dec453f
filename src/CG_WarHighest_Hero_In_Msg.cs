/*
 * Sends a levelId and a count-prefixed list of HeroXYInfo records, each encoded by its own
 * Read/Write, then the optional trailer.
 */
using UnityEngine;
using System.Collections.Generic;

public class CG_WarHighest_Hero_In_Msg{

	public int levelId;
	public short optionalSize;
	public byte[] optionalData;
	public List<HeroXYInfo> heroXYInfoList=new List<HeroXYInfo>();
	public CG_WarHighest_Hero_In_Msg(){
	}

	public void Read(MsgReader reader) {
		levelId= reader.readInt();
		// Zero or negative counts leave the list untouched.
		int heroXYInfoListCount = reader.readInt();
		for (int i = 0; i < heroXYInfoListCount; i++) {
			HeroXYInfo heroInfo = new HeroXYInfo ();
			heroInfo.Read (reader);
			heroXYInfoList.Add (heroInfo);
		}
		optionalSize= reader.readShort();
		if (optionalSize > 0) {
			optionalData = reader.readBytes (optionalSize);
		}
	}

	public void Write(MsgWriter writer) {
		writer.writeInt (levelId);
		// The count is taken from the list at write time, so an empty list writes 0 and no
		// records.
		int headCnt = heroXYInfoList.Count;
		writer.writeInt (headCnt);
		for (int i = 0; i < headCnt; i++) {
			heroXYInfoList [i].Write (writer);
		}

		if (optionalSize==0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort (0);
		}else{
			writer.writeShort (optionalSize);
			writer.writeBytes (optionalData);
		}
	}
}
