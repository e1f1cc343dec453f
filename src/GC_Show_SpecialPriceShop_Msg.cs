/*
 * Reads and writes a special-price shop response: feedback, shopType, a refresh long, a counted
 * list of SpecialPriceShopInfo and the optional trailer. Both methods follow that order, which
 * differs from the order in which the properties are declared.
 */
using System.Collections.Generic;

public class GC_Show_SpecialPriceShop_Msg{

	public int feedback { get; set; }

	public int shopType { get; set; }

	public List<SpecialPriceShopInfo> specialPriceShopInfoList { get; set; }

	public long reFreshcdTime { get; set; }

	public short optionalSize { get; set; }

	public byte[] optionalData { get; set; }

	public GC_Show_SpecialPriceShop_Msg() {
		specialPriceShopInfoList = new List<SpecialPriceShopInfo>();
	}

	public void Read(MsgReader reader) { 
		feedback = reader.readInt();
		shopType = reader.readInt();
		// reFreshcdTime comes before the list on the wire even though it is declared after it.
		// Moving it below the list loop in only one of Read or Write would misalign the count and
		// everything after it.
		reFreshcdTime = reader.readLong();
		int specialPriceShopInfoListLen = reader.readInt();
		for (int i = 0; i < specialPriceShopInfoListLen; i++) {
			SpecialPriceShopInfo specialPriceShopInfoListVal = new SpecialPriceShopInfo();
			specialPriceShopInfoListVal.Read(reader); 
			specialPriceShopInfoList.Add(specialPriceShopInfoListVal);
		}
		optionalSize = reader.readShort();
		if(optionalSize > 0) {
			optionalData = reader.readBytes(optionalSize);
		}
		 
	}

	public void Write(MsgWriter writer) {
		writer.writeInt(feedback); 
		writer.writeInt(shopType); 
		writer.writeLong(reFreshcdTime); 
		int specialPriceShopInfoListLen = specialPriceShopInfoList.Count;
		writer.writeInt(specialPriceShopInfoListLen);
		if(specialPriceShopInfoListLen > 0) {
			for(int specialPriceShopInfoListIndex = 0;specialPriceShopInfoListIndex < specialPriceShopInfoListLen;specialPriceShopInfoListIndex++) {
				specialPriceShopInfoList[specialPriceShopInfoListIndex].Write(writer);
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
