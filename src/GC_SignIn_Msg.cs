
/// <summary>
/// Carries a single SignInInfo between a feedback int and the optional trailer. The constructor
/// makes the SignInInfo, Read fills it in place rather than replacing it, and Write requires it to
/// be non-null.
/// </summary>
public class GC_SignIn_Msg{

	public int feedback { get; set; }

	public SignInInfo signInInfo { get; set; }

	public short optionalSize { get; set; }

	public byte[] optionalData { get; set; }

	public GC_SignIn_Msg() {
		signInInfo = new SignInInfo();
	}

	public void Read(MsgReader reader) { 
		feedback = reader.readInt();
		signInInfo.Read(reader);
		optionalSize = reader.readShort();
		if(optionalSize > 0) {
			optionalData = reader.readBytes(optionalSize);
		}
		 
	}

	public void Write(MsgWriter writer) {
		writer.writeInt(feedback); 
		signInInfo.Write(writer);
		if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort(0);
		}else {
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}
