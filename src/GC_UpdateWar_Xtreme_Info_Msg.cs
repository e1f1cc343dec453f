/// <summary>
/// Holds feedback and a list of WaveInfo with the same layout as the hard-wave message: an int
/// feedback, an int count, each element, then the optional block. Read and Write share this order.
/// </summary>
public class GC_UpdateWar_Xtreme_Info_Msg {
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
		// Entries are appended to WaveInfoList, which Read never clears. A count of 0 or less
		// reads nothing.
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
		// The count is written before the elements so the reader can find the optional size that
		// follows them.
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
