using System.Collections.Generic;
/// <summary>
/// Battle report of one skill: times cast, and the reports of its effects and of the buffs they gave.
/// Read and Write keep one field order, as the other message records do.
/// </summary>
public class WarReportSkill{

	public int skillId;
	public int castCount;
	public List<WarReportSkillEffect> reportSkillEffectList = new List<WarReportSkillEffect>();
	public List<WarReportBuff> reportBuffList = new List<WarReportBuff>();
	public short optionalSize;
	public byte[] optionalData;

	public void Read(MsgReader reader) {
		skillId= reader.readInt();
		castCount= reader.readInt();
		int reportSkillEffectListCount = reader.readInt();
		for (int i = 0; i < reportSkillEffectListCount; i++) {
			WarReportSkillEffect item = new WarReportSkillEffect();
			item.Read(reader);
			reportSkillEffectList.Add(item);
		}
		int reportBuffListCount = reader.readInt();
		for (int i = 0; i < reportBuffListCount; i++) {
			WarReportBuff item = new WarReportBuff();
			item.Read(reader);
			reportBuffList.Add(item);
		}
		optionalSize= reader.readShort();
		if (optionalSize > 0) {
			optionalData = reader.readBytes (optionalSize);
		}
	}

	public void Write(MsgWriter writer) {
		writer.writeInt (skillId);
		writer.writeInt (castCount);
		writer.writeInt (reportSkillEffectList.Count);
		for (int i = 0; i < reportSkillEffectList.Count; i++) {
			reportSkillEffectList[i].Write(writer);
		}
		writer.writeInt (reportBuffList.Count);
		for (int i = 0; i < reportBuffList.Count; i++) {
			reportBuffList[i].Write(writer);
		}
		if (optionalSize==0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort (0);
		}else{
			writer.writeShort (optionalSize);
			writer.writeBytes (optionalData);
		}
	}
}
