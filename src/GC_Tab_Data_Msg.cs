/// <summary>
/// Holds feedback, tab and area ids, club details and two lists, MyMineInfo and MineData, followed
/// by an optional byte block. Read and Write share one wire order that differs from the field
/// order: addition and the three club values come right after areaId and before both lists. Each
/// list is sent as an int count followed by elements that serialize themselves.
/// </summary>
public class GC_Tab_Data_Msg {
	public int feedback;
	public int tab;
	public int areaId;
	public System.Collections.Generic.List<MyMineInfo> infoList = new System.Collections.Generic.List<MyMineInfo>();
	public System.Collections.Generic.List<MineData> mineList = new System.Collections.Generic.List<MineData>();
	public int addition;
	public string clubName;
	public string clubFlag;
	public int clubMemberNum;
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
		tab = reader.readInt();
		areaId = reader.readInt();
		// addition, clubName, clubFlag and clubMemberNum are read here, ahead of the lists, even
		// though they are declared after them. Write must keep exactly this position.
		addition = reader.readInt();
		clubName = reader.readUTF();
		clubFlag = reader.readUTF();
		clubMemberNum = reader.readInt();
		// Entries are appended to infoList, which is never cleared here. A count of zero or below
		// reads no entries.
		int infoListLength = reader.readInt();
		for(int i = 0; i < infoListLength; i++) {
			MyMineInfo value = new MyMineInfo();
			value.Read(reader);
			infoList.Add(value);
		}
		// mineList is read only after all infoList entries have been consumed, so its count sits
		// directly after the last MyMineInfo.
		int mineListLength = reader.readInt();
		for(int i = 0; i < mineListLength; i++) {
			MineData value = new MineData();
			value.Read(reader);
			mineList.Add(value);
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
		writer.writeInt(tab);
		writer.writeInt(areaId);
		writer.writeInt(addition);
		writer.writeUTF(clubName);
		writer.writeUTF(clubFlag);
		writer.writeInt(clubMemberNum);
		int infoListLength = infoList.Count;
		writer.writeInt(infoListLength);
		for(int i = 0; i < infoListLength; i++) {
			infoList[i].Write(writer);
		}
		int mineListLength = mineList.Count;
		writer.writeInt(mineListLength);
		for(int i = 0; i < mineListLength; i++) {
			mineList[i].Write(writer);
		}
		if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort(0);
		} else {
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}
