/// <summary>
/// Battle report of one skill effect: its type, times it went off, targets hit, critical hits and the total value dealt or healed.
/// Read and Write keep one field order, as the other message records do.
/// </summary>
public class WarReportSkillEffect{

	public int skillEffectId;
	public short type;
	public int effectCount;
	public int hitCount;
	public int hitCritCount;
	public int totalValue;
	public short optionalSize;
	public byte[] optionalData;

	public void Read(MsgReader reader) {
		skillEffectId= reader.readInt();
		type= reader.readShort();
		effectCount= reader.readInt();
		hitCount= reader.readInt();
		hitCritCount= reader.readInt();
		totalValue= reader.readInt();
		optionalSize= reader.readShort();
		if (optionalSize > 0) {
			optionalData = reader.readBytes (optionalSize);
		}
	}

	public void Write(MsgWriter writer) {
		writer.writeInt (skillEffectId);
		writer.writeShort (type);
		writer.writeInt (effectCount);
		writer.writeInt (hitCount);
		writer.writeInt (hitCritCount);
		writer.writeInt (totalValue);
		if (optionalSize==0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort (0);
		}else{
			writer.writeShort (optionalSize);
			writer.writeBytes (optionalData);
		}
	}
}
