/*
 * Carries a sign-in listing: a feedback int, an int count with that many SignInInfo records, and
 * the optional trailer. Read consumes fields in the order Write produces them, and each record
 * reads and writes its own fields through the same reader or writer.
 */
using System.Collections.Generic;

public class GC_Show_SignIn_Msg{

	public int feedback { get; set; }

	public List<SignInInfo> signInList { get; set; }

	public short optionalSize { get; set; }

	public byte[] optionalData { get; set; }

	public GC_Show_SignIn_Msg() {
		signInList = new List<SignInInfo>();
	}

	public void Read(MsgReader reader) { 
		feedback = reader.readInt();
		// With a count of 3, the loop builds three new SignInInfo objects, each reading its own
		// bytes before the trailer length is read.
		int signInListLen = reader.readInt();
		for (int i = 0; i < signInListLen; i++) {
			SignInInfo signInListVal = new SignInInfo();
			signInListVal.Read(reader); 
			signInList.Add(signInListVal);
		}
		optionalSize = reader.readShort();
		if(optionalSize > 0) {
			optionalData = reader.readBytes(optionalSize);
		}
		 
	}

	public void Write(MsgWriter writer) {
		writer.writeInt(feedback); 
		int signInListLen = signInList.Count;
		writer.writeInt(signInListLen);
		if(signInListLen > 0) {
			for(int signInListIndex = 0;signInListIndex < signInListLen;signInListIndex++) {
				signInList[signInListIndex].Write(writer);
			}
		}
		if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort(0);
		}else {
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}
