/// <summary>
/// Holds feedback and a list of EliteWaveGiftInfo. The wire form is an int feedback, an int count,
/// each element, then the optional byte block, in the same order for Read and Write.
/// </summary>
public class GC_UpdateEliteWar_Gift_Info_Msg {
	public int feedback;
	public System.Collections.Generic.List<EliteWaveGiftInfo> eliteWaveGiftList = new System.Collections.Generic.List<EliteWaveGiftInfo>();
	/// <summary>
	/// OptionalData 可选类型的数据包大小 无此项时为0
	/// </summary>
	public short optionalSize;
	/// <summary>
	/// OptionalData 可选类型的数据包
	/// </summary>
	public byte[] optionalData;
	/// <summary>
	/// 解析数据包
	/// </summary>
	public void Read (MsgReader reader) {
		feedback = reader.readInt();
		// A count of 0 or less skips the loop. Entries are appended, so a reused instance keeps
		// its previous gifts.
		int eliteWaveGiftListLength = reader.readInt();
		for(int i = 0; i < eliteWaveGiftListLength; i++) {
			EliteWaveGiftInfo value = new EliteWaveGiftInfo();
			value.Read(reader);
			eliteWaveGiftList.Add(value);
		}
		optionalSize = reader.readShort();
		if (optionalSize > 0) {
			optionalData = reader.readBytes(optionalSize);
		}
	}
	/// <summary>
	/// 封装数据包
	/// </summary>
	public void Write (MsgWriter writer) {
		writer.writeInt(feedback);
		// The count precedes the elements so Read can size its loop.
		int eliteWaveGiftListLength = eliteWaveGiftList.Count;
		writer.writeInt(eliteWaveGiftListLength);
		for(int i = 0; i < eliteWaveGiftListLength; i++) {
			eliteWaveGiftList[i].Write(writer);
		}
		if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort(0);
		} else {
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}
