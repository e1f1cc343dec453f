/// <summary>
/// Holds feedback, two long time values and a time-zone string. Read and Write handle them in that
/// order through the long and UTF calls, then the optional byte block.
/// </summary>
public class GC_System_Time_Msg {
	public int feedback;
	public long time;
	public long countDownTime;
	public string timeZone;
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
		time = reader.readLong();
		countDownTime = reader.readLong();
		timeZone = reader.readUTF();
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
		writer.writeLong(time);
		writer.writeLong(countDownTime);
		writer.writeUTF(timeZone);
		// A size of 0, a null array, or an array whose length differs from optionalSize all write
		// a bare 0. For example, size 4 with a 3-byte array writes 0 and no bytes.
		if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort(0);
		} else {
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}
