/// <summary>
/// Battle report of one monster type: how many were spawned, lifetimes in tenths of a second (ta the total, then the average, tl the longest, ts the shortest) and their combat counts.
/// Read and Write keep one field order, as the other message records do.
/// </summary>
public class WarReportMonster{

	public int monsterId;
	public int monsterCount;
	public int ta;
	public short tl;
	public short ts;
	public WarReportActor reportActor = new WarReportActor();
	public short optionalSize;
	public byte[] optionalData;

	public void Read(MsgReader reader) {
		monsterId= reader.readInt();
		monsterCount= reader.readInt();
		ta= reader.readInt();
		tl= reader.readShort();
		ts= reader.readShort();
		reportActor.Read(reader);
		optionalSize= reader.readShort();
		if (optionalSize > 0) {
			optionalData = reader.readBytes (optionalSize);
		}
	}

	public void Write(MsgWriter writer) {
		writer.writeInt (monsterId);
		writer.writeInt (monsterCount);
		writer.writeInt (ta);
		writer.writeShort (tl);
		writer.writeShort (ts);
		reportActor.Write(writer);
		if (optionalSize==0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort (0);
		}else{
			writer.writeShort (optionalSize);
			writer.writeBytes (optionalData);
		}
	}
}
