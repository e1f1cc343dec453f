/// <summary>
/// Holds feedback as an int and loseCdTime as a long, then the optional block, with Read and Write
/// in the same order.
/// </summary>
public class GC_Update_ArenaLoseCdTime_Msg {
	public int feedback;
	public long loseCdTime;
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
		loseCdTime = reader.readLong();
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
		writer.writeLong(loseCdTime);
		// Unless optionalSize is nonzero and matches the array length, only a 0 short is written
		// and the array is dropped.
		if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort(0);
		} else {
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}
