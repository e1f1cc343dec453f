/// <summary>
/// Holds feedback and an embedded ChargeFirstDoubleInfo, whose own Read and Write place its fields
/// between feedback and the optional block.
/// </summary>
public class GC_Update_Charge_First_Double_Msg {
	public int feedback;
	/// <summary>
	/// Initialized here because Read and Write call into it without a null check; assigning null
	/// would make them throw.
	/// </summary>
	public ChargeFirstDoubleInfo chargeFirstDouble = new ChargeFirstDoubleInfo();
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
		chargeFirstDouble.Read(reader);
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
		chargeFirstDouble.Write(writer);
		if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort(0);
		} else {
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}
