
/// <summary>
/// Holds the same layout as the decompose reply: feedback and smelter ints, then the optional
/// trailer. Read and Write walk the fields in matching order, so each can decode what the other
/// produced.
/// </summary>
public class GC_Smelter_Recover_Msg{

	public int feedback { get; set; }

	public int smelter { get; set; }

	public short optionalSize { get; set; }

	public byte[] optionalData { get; set; }

	public GC_Smelter_Recover_Msg() {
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
