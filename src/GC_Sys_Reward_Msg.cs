/// <summary>
/// Holds feedback, a type code and a list of RewardData. On the wire these are two ints, then an
/// int element count, then each RewardData's own encoding, then the optional block. Read and Write
/// follow this same sequence.
/// </summary>
public class GC_Sys_Reward_Msg {
	public int feedback;
	public int type;
	public System.Collections.Generic.List<RewardData> rewardList = new System.Collections.Generic.List<RewardData>();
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
		type = reader.readInt();
		// A count of 0 or less skips the loop. Entries are appended to rewardList without clearing
		// it first, so reading twice into one instance keeps the earlier rewards as well.
		int rewardListLength = reader.readInt();
		for(int i = 0; i < rewardListLength; i++) {
			RewardData value = new RewardData();
			value.Read(reader);
			rewardList.Add(value);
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
		writer.writeInt(type);
		int rewardListLength = rewardList.Count;
		writer.writeInt(rewardListLength);
		for(int i = 0; i < rewardListLength; i++) {
			rewardList[i].Write(writer);
		}
		if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort(0);
		} else {
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}
