/// <summary>
/// Holds feedback and a list of TaskInfoData. The wire form is an int feedback, an int count, each
/// TaskInfoData's own fields in turn, then the optional block. Read and Write mirror each other
/// field for field.
/// </summary>
public class GC_Task_AllTaskList_Msg {
	public int feedback;
	public System.Collections.Generic.List<TaskInfoData> taskInfos_DatasList = new System.Collections.Generic.List<TaskInfoData>();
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
		// The count comes straight from the stream. With 0 or a negative value no entries are
		// read, and the list keeps whatever it already held.
		int taskInfos_DatasListLength = reader.readInt();
		for(int i = 0; i < taskInfos_DatasListLength; i++) {
			TaskInfoData value = new TaskInfoData();
			value.Read(reader);
			taskInfos_DatasList.Add(value);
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
		int taskInfos_DatasListLength = taskInfos_DatasList.Count;
		writer.writeInt(taskInfos_DatasListLength);
		for(int i = 0; i < taskInfos_DatasListLength; i++) {
			taskInfos_DatasList[i].Write(writer);
		}
		if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort(0);
		} else {
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}
