/// <summary>
/// Converts a betting response of two ints and an optional byte block. The block is read only for a
/// positive length, and written as length 0 when the array is missing or its size disagrees.
/// </summary>
public class GC_Mammon_Betting_Msg {
	public int feedback;
	public int diamond;
	public short optionalSize;
	public byte[] optionalData;
	
	public void Read(MsgReader reader) {
		feedback = reader.readInt();
		diamond = reader.readInt();
		optionalSize = reader.readShort();
		if (optionalSize > 0) {
			optionalData = reader.readBytes (optionalSize);
		}
	}
	public void Write(MsgWriter writer) {
		writer.writeInt(feedback);
		writer.writeInt(diamond);
		if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort(0);
		} else {
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}
