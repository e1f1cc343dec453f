
/// <summary>
/// Round-trips a fight start reply that holds only a feedback int and the optional trailer. If
/// optionalData is missing or its length differs from optionalSize, Write sends a short 0 in place
/// of both.
/// </summary>
public class GC_Start_Fight_Msg{

	public int feedback { get; set; }

	public short optionalSize { get; set; }

	public byte[] optionalData { get; set; }

	public GC_Start_Fight_Msg() {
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
