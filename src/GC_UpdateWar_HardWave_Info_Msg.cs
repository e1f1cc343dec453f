/// <summary>
/// Holds feedback and a list of WaveInfo. These are sent as an int feedback, an int count, each
/// WaveInfo's own encoding, then the optional block, with Read and Write in the same order. The
/// layout matches the Xtreme wave message.
/// </summary>
public class GC_UpdateWar_HardWave_Info_Msg {
	public int feedback;
	public System.Collections.Generic.List<WaveInfo> WaveInfoList = new System.Collections.Generic.List<WaveInfo>();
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
		// A non-positive count reads no entries. Read entries are appended after any already in
		// WaveInfoList.
		int WaveInfoListLength = reader.readInt();
		for(int i = 0; i < WaveInfoListLength; i++) {
			WaveInfo value = new WaveInfo();
			value.Read(reader);
			WaveInfoList.Add(value);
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
		// The Count written here tells Read how many WaveInfo encodings follow.
		int WaveInfoListLength = WaveInfoList.Count;
		writer.writeInt(WaveInfoListLength);
		for(int i = 0; i < WaveInfoListLength; i++) {
			WaveInfoList[i].Write(writer);
		}
		if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort(0);
		} else {
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}
