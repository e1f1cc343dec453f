/*
 * Builds a battle report message: scalar tallies first, then the nested WarReportInfo and
 * WarReportUser objects, then four count-prefixed lists, and finally the optional byte trailer.
 * The wire order in Read and Write differs from the declaration order of the fields, so any change
 * must follow the Read/Write sequence, not the field list. Each nested object and list element
 * serializes itself through the same reader or writer.
 */
using UnityEngine;
using System.Collections.Generic;

public class CG_War_Report_Msg{

	/// <summary>
	/// Both nested objects are created up front so Read fills them in place rather than replacing
	/// them.
	/// </summary>
	public WarReportInfo warReportInfo = new WarReportInfo();
	public WarReportUser warReportUser = new WarReportUser();
	public List<WarReportHero> warReportHeroList=new List<WarReportHero>();
	/// <summary>
	/// Uses the WarReportMonster type and sits on the wire between warReportHeroList and
	/// warReportMonsterList.
	/// </summary>
	public List<WarReportMonster> warReportHeroCallList=new List<WarReportMonster>();
	public List<WarReportMonster> warReportMonsterList=new List<WarReportMonster>();
	public List<WarReportSkill> warReportSkillList=new List<WarReportSkill>();
	public long ep;
	public string ss;
	public int heroDiedNum;
	public int stationedNum;
	public int upLvNum;
	public int skillNum;
	public int sellHeroNum;
	public int goldNum;
	public short optionalSize;
	public byte[] optionalData;
	public CG_War_Report_Msg(){
	}

	public void Read(MsgReader reader) {
		// ep and ss lead the message, ahead of the ints; ss goes through readUTF, the counterpart
		// of writeUTF in Write.
		ep= reader.readLong();
		ss= reader.readUTF();
		heroDiedNum= reader.readInt();
		stationedNum= reader.readInt();
		upLvNum= reader.readInt();
		skillNum= reader.readInt();
		sellHeroNum= reader.readInt();
		goldNum= reader.readInt();
		warReportInfo.Read (reader);
		warReportUser.Read (reader);
		// Each list is preceded by its int count; a count of 0 reads no elements, and elements are
		// appended to whatever the list already holds.
		int warReportHeroListCount = reader.readInt();
		for (int i = 0; i < warReportHeroListCount; i++) {
			WarReportHero heroInfo = new WarReportHero ();
			heroInfo.Read (reader);
			warReportHeroList.Add (heroInfo);
		}
		int warReportHeroCallListCount = reader.readInt();
		for (int i = 0; i < warReportHeroCallListCount; i++) {
			WarReportMonster heroInfo = new WarReportMonster ();
			heroInfo.Read (reader);
			warReportHeroCallList.Add (heroInfo);
		}
		int warReportMonsterListCount = reader.readInt();
		for (int i = 0; i < warReportMonsterListCount; i++) {
			WarReportMonster heroInfo = new WarReportMonster ();
			heroInfo.Read (reader);
			warReportMonsterList.Add (heroInfo);
		}
		int warReportSkillListCount = reader.readInt();
		for (int i = 0; i < warReportSkillListCount; i++) {
			WarReportSkill heroInfo = new WarReportSkill ();
			heroInfo.Read (reader);
			warReportSkillList.Add (heroInfo);
		}
		optionalSize= reader.readShort();
		if (optionalSize > 0) {
			optionalData = reader.readBytes (optionalSize);
		}
	}

	public void Write(MsgWriter writer) {
		writer.writeLong (ep);
		writer.writeUTF (ss);
		writer.writeInt (heroDiedNum);
		writer.writeInt (stationedNum);
		writer.writeInt (upLvNum);
		writer.writeInt (skillNum);
		writer.writeInt (sellHeroNum);
		writer.writeInt (goldNum);
		// The nested objects are written after the six ints, matching Read.
		warReportInfo.Write (writer);
		warReportUser.Write (writer);
		int warReportHeroListCount = warReportHeroList.Count;
		writer.writeInt (warReportHeroListCount);
		for (int i = 0; i < warReportHeroListCount; i++) {
			warReportHeroList[i].Write (writer);
		}
		int warReportHeroCallListCount = warReportHeroCallList.Count;
		writer.writeInt (warReportHeroCallListCount);
		for (int i = 0; i < warReportHeroCallListCount; i++) {
			warReportHeroCallList[i].Write (writer);
		}
		int warReportMonsterListCount = warReportMonsterList.Count;
		writer.writeInt (warReportMonsterListCount);
		for (int i = 0; i < warReportMonsterListCount; i++) {
			warReportMonsterList[i].Write (writer);
		}
		int warReportSkillListCount = warReportSkillList.Count;
		writer.writeInt (warReportSkillListCount);
		for (int i = 0; i < warReportSkillListCount; i++) {
			warReportSkillList[i].Write (writer);
		}
		if (optionalSize==0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort (0);
		}else{
			writer.writeShort (optionalSize);
			writer.writeBytes (optionalData);
		}
	}
}
