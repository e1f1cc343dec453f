/// <summary>
/// Battle report of one hero: owner's role key, hero id, the tower it stood on (-1 for none) and its combat counts.
/// Read and Write keep one field order, as the other message records do.
/// </summary>
public class WarReportHero{

	public long roleKey;
	public int heroId;
	public short towerIndex;
	public WarReportActor reportActor = new WarReportActor();
	public short optionalSize;
	public byte[] optionalData;

	public void Read(MsgReader reader) {
		roleKey= reader.readLong();
		heroId= reader.readInt();
		towerIndex= reader.readShort();
		reportActor.Read(reader);
		optionalSize= reader.readShort();
		if (optionalSize > 0) {
			optionalData = reader.readBytes (optionalSize);
		}
	}

	public void Write(MsgWriter writer) {
		writer.writeLong (roleKey);
		writer.writeInt (heroId);
		writer.writeShort (towerIndex);
		reportActor.Write(writer);
		if (optionalSize==0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort (0);
		}else{
			writer.writeShort (optionalSize);
			writer.writeBytes (optionalData);
		}
	}
}
