/// <summary>
/// Holds feedback, maxWaveId and fightNum as three ints, followed by the optional byte block, read
/// and written in that order.
/// </summary>
public class GC_UpdateMaxWaveCount_Info_Msg {
	public int feedback;
	public int maxWaveId;
	public int fightNum;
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
		maxWaveId = reader.readInt();
		fightNum = reader.readInt();
		optionalSize = reader.readShort();
		// Bytes are read only for a positive size. A size of 0 or less leaves optionalData as it
		// was.
		if (optionalSize > 0) {
			optionalData = reader.readBytes(optionalSize);
		}
	}
	/// <summary>
	/// 封装数据包
	/// </summary>
	public void Write (MsgWriter writer) {
		writer.writeInt(feedback);
		writer.writeInt(maxWaveId);
		writer.writeInt(fightNum);
		if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort(0);
		} else {
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}
