/// <summary>
/// Converts a guide-progress response of three ints and an optional byte block to and from the
/// stream. The block's bytes are read only for a positive length, and written only when
/// optionalData matches optionalSize; otherwise a zero length is written alone.
/// </summary>
public class GC_Load_Newguide_Msg {
	public int feedback;
	public int step;
	public int detailedStep;
	public short optionalSize;
	public byte[] optionalData;
	
	public void Read(MsgReader reader) {
		feedback = reader.readInt();
		step = reader.readInt();
		detailedStep = reader.readInt();
		optionalSize = reader.readShort();
		if (optionalSize > 0) {
			optionalData = reader.readBytes (optionalSize);
		}
	}
	public void Write(MsgWriter writer) {
		writer.writeInt(feedback);
		writer.writeInt(step);
		writer.writeInt(detailedStep);
		if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort(0);
		} else {
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}
