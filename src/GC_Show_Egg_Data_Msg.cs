/*
 * Serializes seven int fields and a long, three counted lists and the optional byte trailer. Two
 * of the lists hold RewardData and one holds EggBean. Read and Write process the lists in the
 * order list, awardList, eggList. Because list and awardList hold the same type, swapping them
 * would not fail but would quietly exchange their contents. Every nested item reads and writes
 * itself on the shared reader or writer.
 */
using System.Collections.Generic;

public class GC_Show_Egg_Data_Msg
{

	public int feedback;
	public int itemType;
	public int itemId;
	public int itemNum;
	public int refresh;
	public int integral;
	public int integralMax;
	public long lastTime;
	/// <summary>
	/// list and awardList are both RewardData lists and are told apart only by their position in
	/// the message.
	/// </summary>
	public List<RewardData> list = new List<RewardData>();
	public List<RewardData> awardList = new List<RewardData>();
	public List<EggBean> eggList = new List<EggBean>();
	public short optionalSize;
	public byte[] optionalData;

	public GC_Show_Egg_Data_Msg()
	{
	}

	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		itemType = reader.readInt();
		itemId = reader.readInt();
		itemNum = reader.readInt();
		refresh = reader.readInt();
		integral = reader.readInt();
		integralMax = reader.readInt();
		lastTime = reader.readLong();
		int _listCount = reader.readInt();
		for (int listIndex = 0; listIndex < _listCount; listIndex++)
		{
			RewardData item = new RewardData();
			item.Read(reader);
			this.list.Add(item);
		}
		int _awardListCount = reader.readInt();
		for (int awardListIndex = 0; awardListIndex < _awardListCount; awardListIndex++)
		{
			RewardData item = new RewardData();
			item.Read(reader);
			this.awardList.Add(item);
		}
		// Each count comes straight after the previous list's last item, so the three lists must
		// be read back in the same order they were written.
		int _eggListCount = reader.readInt();
		for (int eggListIndex = 0; eggListIndex < _eggListCount; eggListIndex++)
		{
			EggBean item = new EggBean();
			item.Read(reader);
			this.eggList.Add(item);
		}
		// optionalData is assigned only for a positive size; a zero or negative size leaves any
		// earlier array in place.
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(feedback);
		writer.writeInt(itemType);
		writer.writeInt(itemId);
		writer.writeInt(itemNum);
		writer.writeInt(refresh);
		writer.writeInt(integral);
		writer.writeInt(integralMax);
		writer.writeLong(lastTime);
		{
			int _listCount = list.Count;
			writer.writeInt(_listCount);
			for (int listIndex = 0; listIndex < _listCount; listIndex++)
			{
				list[listIndex].Write(writer);
			}
		}
		{
			int _awardListCount = awardList.Count;
			writer.writeInt(_awardListCount);
			for (int awardListIndex = 0; awardListIndex < _awardListCount; awardListIndex++)
			{
				awardList[awardListIndex].Write(writer);
			}
		}
		{
			int _eggListCount = eggList.Count;
			writer.writeInt(_eggListCount);
			for (int eggListIndex = 0; eggListIndex < _eggListCount; eggListIndex++)
			{
				eggList[eggListIndex].Write(writer);
			}
		}
		// Write checks the array against the stored size before emitting it, so a mismatched pair
		// is sent as an empty trailer.
		if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize)
		{
			writer.writeShort(0);
		}
		else
		{
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}
