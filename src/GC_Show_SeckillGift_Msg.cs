
/// <summary>
/// Reads and writes a reply that holds only a feedback int and the optional trailer, in that order.
/// A trailer whose stored length is not positive is read as a bare short and written back as a
/// short 0.
/// </summary>
public class GC_Show_SeckillGift_Msg{

	public int feedback { get; set; }

	public short optionalSize { get; set; }

	public byte[] optionalData { get; set; }

	public GC_Show_SeckillGift_Msg() {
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
