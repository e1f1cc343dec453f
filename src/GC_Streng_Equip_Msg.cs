
/// <summary>
/// Carries an equipment strengthening reply: feedback, isCrit and lvUp ints, then the optional
/// trailer. Read and Write must keep isCrit before lvUp, since the two ints are told apart only by
/// position.
/// </summary>
public class GC_Streng_Equip_Msg{

	public int feedback { get; set; }

	public int isCrit { get; set; }

	public int lvUp { get; set; }

	public short optionalSize { get; set; }

	public byte[] optionalData { get; set; }

	public GC_Streng_Equip_Msg() {
	}

	public void Read(MsgReader reader) { 
		feedback = reader.readInt();
		isCrit = reader.readInt();
		lvUp = reader.readInt();
		optionalSize = reader.readShort();
		if(optionalSize > 0) {
			optionalData = reader.readBytes(optionalSize);
		}
		 
	}

	public void Write(MsgWriter writer) {
		writer.writeInt(feedback); 
		writer.writeInt(isCrit); 
		writer.writeInt(lvUp); 
		if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort(0);
		}else {
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}
