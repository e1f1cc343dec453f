/// <summary>
/// Holds a reply made of an int feedback, an embedded EquipCurSuccinct and an optional byte block,
/// and moves it to and from a MsgReader or MsgWriter. Read and Write visit the fields in the same
/// order, so Read can parse what Write produced.
/// </summary>
public class GC_Succinct_Equip_Msg {
	public int feedback;
	/// <summary>
	/// Created with the instance because Read and Write call its methods directly; setting it to
	/// null would make both throw.
	/// </summary>
	public EquipCurSuccinct equipCurSuccinct = new EquipCurSuccinct();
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
		equipCurSuccinct.Read(reader);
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
		equipCurSuccinct.Write(writer);
		if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort(0);
		} else {
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}
