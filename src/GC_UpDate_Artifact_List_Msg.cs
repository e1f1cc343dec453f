/// <summary>
/// Holds feedback, statusType and a list of ArtifactData. These are written as two ints, an int
/// count, each element, then the optional block, and Read parses the same sequence.
/// </summary>
public class GC_UpDate_Artifact_List_Msg {
	public int feedback;
	public int statusType;
	public System.Collections.Generic.List<ArtifactData> updateArtifactList = new System.Collections.Generic.List<ArtifactData>();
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
		statusType = reader.readInt();
		// Each counted slot creates a new ArtifactData that fills itself from the stream. New
		// entries are added after any already in the list.
		int updateArtifactListLength = reader.readInt();
		for(int i = 0; i < updateArtifactListLength; i++) {
			ArtifactData value = new ArtifactData();
			value.Read(reader);
			updateArtifactList.Add(value);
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
		writer.writeInt(statusType);
		// The count written is the list's current Count, so a Read on the other side loops exactly
		// that many times.
		int updateArtifactListLength = updateArtifactList.Count;
		writer.writeInt(updateArtifactListLength);
		for(int i = 0; i < updateArtifactListLength; i++) {
			updateArtifactList[i].Write(writer);
		}
		if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort(0);
		} else {
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}
