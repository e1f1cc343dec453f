/*
 * Carries a recruit response between MsgReader and MsgWriter. Read fills the properties from the
 * stream, and Write emits them in exactly the same sequence: four ints, a counted list of
 * RecruitInfo records, then an optional byte trailer. A change to the order in one method must be
 * mirrored in the other, or every later field is misread.
 */
using System.Collections.Generic;

public class GC_Show_Recruit_Msg{

	public int feedback { get; set; }

	public int pubGeneralCount { get; set; }

	public int pubMiddleCount { get; set; }

	public int pubSpecialCount { get; set; }

	public List<RecruitInfo> recruitList { get; set; }

	public short optionalSize { get; set; }

	public byte[] optionalData { get; set; }

	public GC_Show_Recruit_Msg() {
		recruitList = new List<RecruitInfo>();
	}

	public void Read(MsgReader reader) { 
		feedback = reader.readInt();
		pubGeneralCount = reader.readInt();
		pubMiddleCount = reader.readInt();
		pubSpecialCount = reader.readInt();
		// The list arrives as an int count followed by that many records. A count of zero or less
		// adds nothing, and entries are appended to the list the constructor made.
		int recruitListLen = reader.readInt();
		for (int i = 0; i < recruitListLen; i++) {
			RecruitInfo recruitListVal = new RecruitInfo();
			recruitListVal.Read(reader); 
			recruitList.Add(recruitListVal);
		}
		optionalSize = reader.readShort();
		if(optionalSize > 0) {
			optionalData = reader.readBytes(optionalSize);
		}
		 
	}

	public void Write(MsgWriter writer) {
		writer.writeInt(feedback); 
		writer.writeInt(pubGeneralCount); 
		writer.writeInt(pubMiddleCount); 
		writer.writeInt(pubSpecialCount); 
		int recruitListLen = recruitList.Count;
		writer.writeInt(recruitListLen);
		if(recruitListLen > 0) {
			for(int recruitListIndex = 0;recruitListIndex < recruitListLen;recruitListIndex++) {
				recruitList[recruitListIndex].Write(writer);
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
