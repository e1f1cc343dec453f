/*
 * Holds one actor's combat counters from a battle report and reads or writes them as one record.
 * The record is seventeen ints in a fixed order, then a count-prefixed list of WarReportSkill
 * records, then a short-prefixed optional trailer. Read appends skills to the existing list, so it
 * expects a freshly built object.
 */
using System.Collections.Generic;
/// <summary>
/// Combat counts of one actor in a battle report: hits, crits, parries, dodges, skill hits and cures taken and dealt, deaths, and the actor's skill reports.
/// Read and Write keep one field order, as the other message records do.
/// </summary>
public class WarReportActor{

	public int dieCount;
	public int hitCount;
	public int critCount;
	public int beParryCount;
	public int hitTotal;
	public int beDodgeCount;
	public int beHitCount;
	public int beCritCount;
	public int parryCount;
	public int dodgeCount;
	public int beHitTotal;
	public int beSkillCount;
	public int beSkillCritCount;
	public int beSkillTotal;
	public int beCureCount;
	public int beCureCritCount;
	public int beCureTotal;
	/// <summary>
	/// The list starts empty. Read fills it, and Write emits its Count first, so an empty list goes
	/// out as a single zero count.
	/// </summary>
	public List<WarReportSkill> reportSkillList = new List<WarReportSkill>();
	public short optionalSize;
	public byte[] optionalData;

	public void Read(MsgReader reader) {
		dieCount= reader.readInt();
		hitCount= reader.readInt();
		critCount= reader.readInt();
		beParryCount= reader.readInt();
		hitTotal= reader.readInt();
		beDodgeCount= reader.readInt();
		beHitCount= reader.readInt();
		beCritCount= reader.readInt();
		parryCount= reader.readInt();
		dodgeCount= reader.readInt();
		beHitTotal= reader.readInt();
		beSkillCount= reader.readInt();
		beSkillCritCount= reader.readInt();
		beSkillTotal= reader.readInt();
		beCureCount= reader.readInt();
		beCureCritCount= reader.readInt();
		beCureTotal= reader.readInt();
		// The skill count is an int read right after beCureTotal. A count of 0 or less runs the
		// loop zero times and leaves the list as it was.
		int reportSkillListCount = reader.readInt();
		for (int i = 0; i < reportSkillListCount; i++) {
			WarReportSkill item = new WarReportSkill();
			// Each WarReportSkill consumes its own nested effect list, buff list and trailer, so
			// afterwards the reader sits at the next skill.
			item.Read(reader);
			reportSkillList.Add(item);
		}
		// The trailer size comes after all skills. Bytes are read only for a positive size, so 0
		// or a negative value leaves optionalData as it was.
		optionalSize= reader.readShort();
		if (optionalSize > 0) {
			optionalData = reader.readBytes (optionalSize);
		}
	}

	/// <summary>
	/// Write must emit the same order as Read. Reordering either side shifts every later field for
	/// the reader on the other end.
	/// </summary>
	public void Write(MsgWriter writer) {
		writer.writeInt (dieCount);
		writer.writeInt (hitCount);
		writer.writeInt (critCount);
		writer.writeInt (beParryCount);
		writer.writeInt (hitTotal);
		writer.writeInt (beDodgeCount);
		writer.writeInt (beHitCount);
		writer.writeInt (beCritCount);
		writer.writeInt (parryCount);
		writer.writeInt (dodgeCount);
		writer.writeInt (beHitTotal);
		writer.writeInt (beSkillCount);
		writer.writeInt (beSkillCritCount);
		writer.writeInt (beSkillTotal);
		writer.writeInt (beCureCount);
		writer.writeInt (beCureCritCount);
		writer.writeInt (beCureTotal);
		// The count written is the list's current Count, so it always matches the number of skills
		// written after it.
		writer.writeInt (reportSkillList.Count);
		for (int i = 0; i < reportSkillList.Count; i++) {
			reportSkillList[i].Write(writer);
		}
		// A trailer is written only when optionalSize is nonzero and optionalData has exactly that
		// length. In any other case a size of 0 and no bytes are written; for example, a size of 4
		// with a 3-byte array sends just 0.
		if (optionalSize==0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort (0);
		}else{
			writer.writeShort (optionalSize);
			writer.writeBytes (optionalData);
		}
	}
}
