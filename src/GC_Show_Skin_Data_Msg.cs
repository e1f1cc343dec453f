/*
 * Transfers skin data: feedback, a long key, an int-counted HeroSkin list and the optional
 * trailer, in that fixed order for both Read and Write. Read appends to the list the constructor
 * made, so each message needs a fresh instance to keep entries from mixing.
 */
using System.Collections.Generic;

public class GC_Show_Skin_Data_Msg{

	public int feedback { get; set; }

	public long key { get; set; }

	public List<HeroSkin> skinList { get; set; }

	public short optionalSize { get; set; }

	public byte[] optionalData { get; set; }

	public GC_Show_Skin_Data_Msg() {
		skinList = new List<HeroSkin>();
	}

	public void Read(MsgReader reader) { 
		feedback = reader.readInt();
		key = reader.readLong();
		int skinListLen = reader.readInt();
		for (int i = 0; i < skinListLen; i++) {
			HeroSkin skinListVal = new HeroSkin();
			skinListVal.Read(reader); 
			skinList.Add(skinListVal);
		}
		optionalSize = reader.readShort();
		if(optionalSize > 0) {
			optionalData = reader.readBytes(optionalSize);
		}
		 
	}

	public void Write(MsgWriter writer) {
		writer.writeInt(feedback); 
		writer.writeLong(key); 
		// The count comes from the list at call time, so the written count always equals the
		// number of records that follow.
		int skinListLen = skinList.Count;
		writer.writeInt(skinListLen);
		if(skinListLen > 0) {
			for(int skinListIndex = 0;skinListIndex < skinListLen;skinListIndex++) {
				skinList[skinListIndex].Write(writer);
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
