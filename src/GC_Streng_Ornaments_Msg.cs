
/// <summary>
/// Moves an ornament strengthening reply made of a feedback int and the optional trailer. A trailer
/// length that is not positive on read leaves optionalData unset.
/// </summary>
public class GC_Streng_Ornaments_Msg{

	public int feedback { get; set; }

	public short optionalSize { get; set; }

	public byte[] optionalData { get; set; }

	public GC_Streng_Ornaments_Msg() {
	}

	public void Read(MsgReader reader) { 
		feedback = reader.readInt();
		optionalSize = reader.readShort();
		if(optionalSize > 0) {
			optionalData = reader.readBytes(optionalSize);
		}
		 
	}

	public void Write(MsgWriter writer) {
		writer.writeInt(feedback); 
		if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort(0);
		}else {
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}
