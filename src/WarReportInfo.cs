/// <summary>
/// Battle report header: report code, role, level and wave, and the battle's game time and real time in tenths of a second (WaveRecord.GetShortTime).
/// Read and Write keep one field order, as the other message records do.
/// </summary>
public class WarReportInfo{

	public int warReoprtCode;
	public long roleUid;
	public int levelId;
	public int waveId;
	public short battleTime;
	public short realBattleTime;
	public short optionalSize;
	public byte[] optionalData;

	public void Read(MsgReader reader) {
		warReoprtCode= reader.readInt();
		roleUid= reader.readLong();
		levelId= reader.readInt();
		waveId= reader.readInt();
		battleTime= reader.readShort();
		realBattleTime= reader.readShort();
		optionalSize= reader.readShort();
		if (optionalSize > 0) {
			optionalData = reader.readBytes (optionalSize);
		}
	}

	public void Write(MsgWriter writer) {
		writer.writeInt (warReoprtCode);
		writer.writeLong (roleUid);
		writer.writeInt (levelId);
		writer.writeInt (waveId);
		writer.writeShort (battleTime);
		writer.writeShort (realBattleTime);
		if (optionalSize==0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort (0);
		}else{
			writer.writeShort (optionalSize);
			writer.writeBytes (optionalData);
		}
	}
}
