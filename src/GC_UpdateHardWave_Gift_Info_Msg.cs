/// <summary>
/// Holds feedback and hardWaveGiftList, a list of EliteWaveGiftInfo. Its wire layout matches the
/// elite-wave gift message: an int feedback, an int count, each element, then the optional block.
/// </summary>
public class GC_UpdateHardWave_Gift_Info_Msg {
	public int feedback;
	public System.Collections.Generic.List<EliteWaveGiftInfo> hardWaveGiftList = new System.Collections.Generic.List<EliteWaveGiftInfo>();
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
		// Entries are appended to the list without clearing it. A count of 0 or below reads none.
		int hardWaveGiftListLength = reader.readInt();
		for(int i = 0; i < hardWaveGiftListLength; i++) {
			EliteWaveGiftInfo value = new EliteWaveGiftInfo();
			value.Read(reader);
			hardWaveGiftList.Add(value);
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
		// The count goes out first, and each element then writes its own fields.
		int hardWaveGiftListLength = hardWaveGiftList.Count;
		writer.writeInt(hardWaveGiftListLength);
		for(int i = 0; i < hardWaveGiftListLength; i++) {
			hardWaveGiftList[i].Write(writer);
		}
		if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort(0);
		} else {
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}
