/// <summary>
/// Holds feedback and a list of WarFirstKillInfo. These are encoded as an int feedback, an int
/// count, each element's own fields, then the optional block; Read and Write walk this order
/// identically.
/// </summary>
public class GC_UpdateFirstKill_Info_Msg {
	public int feedback;
	public System.Collections.Generic.List<WarFirstKillInfo> warFirstKillInfoList = new System.Collections.Generic.List<WarFirstKillInfo>();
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
		// Each counted entry is read into a new WarFirstKillInfo and appended. A count of zero or
		// less leaves the list untouched.
		int warFirstKillInfoListLength = reader.readInt();
		for(int i = 0; i < warFirstKillInfoListLength; i++) {
			WarFirstKillInfo value = new WarFirstKillInfo();
			value.Read(reader);
			warFirstKillInfoList.Add(value);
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
		// The list's current Count is written ahead of the elements so the reader stops at the
		// right place before the optional size.
		int warFirstKillInfoListLength = warFirstKillInfoList.Count;
		writer.writeInt(warFirstKillInfoListLength);
		for(int i = 0; i < warFirstKillInfoListLength; i++) {
			warFirstKillInfoList[i].Write(writer);
		}
		if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort(0);
		} else {
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}
