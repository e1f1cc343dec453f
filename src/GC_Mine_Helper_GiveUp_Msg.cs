/// <summary>
/// Converts a helper give-up response of two ints and an optional byte block. Read takes bytes only
/// for a positive length, and Write sends them only when consistent.
/// </summary>
public class GC_Mine_Helper_GiveUp_Msg {
	public int feedback;
	public int mineId;
	public short optionalSize;
	public byte[] optionalData;
	
	public void Read(MsgReader reader) {
		feedback = reader.readInt();
		mineId = reader.readInt();
		optionalSize = reader.readShort();
		if (optionalSize > 0) {
			optionalData = reader.readBytes (optionalSize);
		}
	}
	public void Write(MsgWriter writer) {
		writer.writeInt(feedback);
		writer.writeInt(mineId);
		if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort(0);
		} else {
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}
