/*
 * Reads and writes a feedback int, a list of plain int ids and the optional trailer, with the list
 * sent as an int count followed by each id.
 */
using System.Collections.Generic;

public class GC_Show_War_Star_Reward_Msg{

	public int feedback { get; set; }

	public List<int> ids { get; set; }

	public short optionalSize { get; set; }

	public byte[] optionalData { get; set; }

	public GC_Show_War_Star_Reward_Msg() {
		ids = new List<int>();
	}

	public void Read(MsgReader reader) { 
		feedback = reader.readInt();
		int idsLen = reader.readInt();
		for (int i = 0; i < idsLen; i++) {
			// Ids are bare ints with no per-item record type, so a count of 3 consumes exactly
			// three readInt calls.
			ids.Add(reader.readInt()); 
		}
		optionalSize = reader.readShort();
		if(optionalSize > 0) {
			optionalData = reader.readBytes(optionalSize);
		}
		 
	}

	public void Write(MsgWriter writer) {
		writer.writeInt(feedback); 
		int idsLen = ids.Count;
		writer.writeInt(idsLen);
		if(idsLen > 0) {
			for(int idsIndex = 0;idsIndex < idsLen;idsIndex++) {
				writer.writeInt (ids[idsIndex]);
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
