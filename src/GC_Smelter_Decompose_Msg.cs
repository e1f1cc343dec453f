
/// <summary>
/// Reads and writes a smelter reply of two ints, feedback then smelter, followed by a short trailer
/// length and, when that length is positive, that many raw bytes, in the same order in both
/// methods.
/// </summary>
public class GC_Smelter_Decompose_Msg{

	public int feedback { get; set; }

	public int smelter { get; set; }

	public short optionalSize { get; set; }

	public byte[] optionalData { get; set; }

	public GC_Smelter_Decompose_Msg() {
	}

	public void Read(MsgReader reader) { 
		feedback = reader.readInt();
		smelter = reader.readInt();
		optionalSize = reader.readShort();
		if(optionalSize > 0) {
			optionalData = reader.readBytes(optionalSize);
		}
		 
	}

	public void Write(MsgWriter writer) {
		writer.writeInt(feedback); 
		writer.writeInt(smelter); 
		if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort(0);
		}else {
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}
