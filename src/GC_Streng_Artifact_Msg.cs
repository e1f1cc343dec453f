/*
 * Reads and writes an artifact strengthening reply: a feedback int, an int-counted list of
 * CommonData entries and the optional trailer, in the same order in both methods.
 */
using System.Collections.Generic;

public class GC_Streng_Artifact_Msg{

	public int feedback { get; set; }

	public List<CommonData> strengInfo { get; set; }

	public short optionalSize { get; set; }

	public byte[] optionalData { get; set; }

	public GC_Streng_Artifact_Msg() {
		strengInfo = new List<CommonData>();
	}

	public void Read(MsgReader reader) { 
		feedback = reader.readInt();
		int strengInfoLen = reader.readInt();
		// Each CommonData reads its own fields from the shared reader, so the next entry or the
		// trailer length begins right where the previous entry stopped.
		for (int i = 0; i < strengInfoLen; i++) {
			CommonData strengInfoVal = new CommonData();
			strengInfoVal.Read(reader); 
			strengInfo.Add(strengInfoVal);
		}
		optionalSize = reader.readShort();
		if(optionalSize > 0) {
			optionalData = reader.readBytes(optionalSize);
		}
		 
	}

	public void Write(MsgWriter writer) {
		writer.writeInt(feedback); 
		int strengInfoLen = strengInfo.Count;
		writer.writeInt(strengInfoLen);
		if(strengInfoLen > 0) {
			for(int strengInfoIndex = 0;strengInfoIndex < strengInfoLen;strengInfoIndex++) {
				strengInfo[strengInfoIndex].Write(writer);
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
