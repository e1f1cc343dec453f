
/// <summary>
/// Carries a feedback int, a one-byte isDraw flag and the optional trailer. Read and Write use the
/// same three steps in the same order, and isDraw must stay a byte on both sides so the trailer
/// length stays aligned.
/// </summary>
public class GC_Show_VipDailyGift_Msg{

	public int feedback { get; set; }

	public byte isDraw { get; set; }

	public short optionalSize { get; set; }

	public byte[] optionalData { get; set; }

	public GC_Show_VipDailyGift_Msg() {
	}

	public void Read(MsgReader reader) { 
		feedback = reader.readInt();
		isDraw = reader.readByte();
		optionalSize = reader.readShort();
		if(optionalSize > 0) {
			optionalData = reader.readBytes(optionalSize);
		}
		 
	}

	public void Write(MsgWriter writer) {
		writer.writeInt(feedback); 
		writer.writeByte(isDraw); 
		if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort(0);
		}else {
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}
