/// <summary>
/// Converts a kick response: an int, a long, an int, then an optional byte block. Its bytes are
/// read only for a positive length and written only when optionalData matches optionalSize.
/// </summary>
public class GC_Mine_Kick_Msg {
	public int feedback;
	public long uid;
	public int mineId;
	public short optionalSize;
	public byte[] optionalData;
	
	public void Read(MsgReader reader) {
		feedback = reader.readInt();
		uid = reader.readLong();
		mineId = reader.readInt();
		optionalSize = reader.readShort();
		if (optionalSize > 0) {
			optionalData = reader.readBytes (optionalSize);
		}
	}
	public void Write(MsgWriter writer) {
		writer.writeInt(feedback);
		writer.writeLong(uid);
		writer.writeInt(mineId);
		if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort(0);
		} else {
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}
