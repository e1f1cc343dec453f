/*
 * Mystery shop list reply: a feedback int, an int count, that many MysteryShopInfo records that
 * each read their own fields, then the optional short-length trailer. Write emits the count taken
 * from MysteryShopInfoList.Count before the records, so the list must not change while Write runs.
 */
using System.Collections.Generic;

public class GC_MysteryShop_List_Msg
{
	public int feedback;
	public List<MysteryShopInfo> MysteryShopInfoList = new List<MysteryShopInfo> ();

	public short optionalSize;
	public byte[] optionalData;
	public void Read (MsgReader reader)
	{
		feedback = reader.readInt();
		int MysteryShopInfoListCount = reader.readInt();
		for (int i = 0; i < MysteryShopInfoListCount; i++) {
			MysteryShopInfo _MysteryShopInfo = new MysteryShopInfo ();
			_MysteryShopInfo.Read (reader);
			MysteryShopInfoList.Add(_MysteryShopInfo);
		}
 
		// A positive length reads that many bytes; zero or negative leaves optionalData unchanged.
		optionalSize = reader.readShort ();
		if (optionalSize > 0) {
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write (MsgWriter writer)
	{
		writer.writeInt (feedback);
		int MysteryShopInfoListCount = MysteryShopInfoList.Count;
		writer.writeInt(MysteryShopInfoListCount);
		for (int i = 0; i < MysteryShopInfoListCount; i++) {
			MysteryShopInfoList[i].Write(writer);
		}
 
 
		if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort (0);
		} else {
			writer.writeShort (optionalSize);
			writer.writeBytes (optionalData);
		}
	}
}
