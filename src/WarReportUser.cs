/// <summary>
/// Battle report of the player's own actions: drag casts tried (dt) and succeeded (ds), click casts tried (ct) and succeeded (cs).
/// Read and Write keep one field order, as the other message records do.
/// </summary>
public class WarReportUser{

	public int cs;
	public int ct;
	public int ds;
	public int dt;
	public short optionalSize;
	public byte[] optionalData;

	public void Read(MsgReader reader) {
		cs= reader.readInt();
		ct= reader.readInt();
		ds= reader.readInt();
		dt= reader.readInt();
		optionalSize= reader.readShort();
		if (optionalSize > 0) {
			optionalData = reader.readBytes (optionalSize);
		}
	}

	public void Write(MsgWriter writer) {
		writer.writeInt (cs);
		writer.writeInt (ct);
		writer.writeInt (ds);
		writer.writeInt (dt);
		if (optionalSize==0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort (0);
		}else{
			writer.writeShort (optionalSize);
			writer.writeBytes (optionalData);
		}
	}
}
