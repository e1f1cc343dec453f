/*
 * Decodes and encodes a reply of seven ints, a long, two count-prefixed lists (RewardData, then
 * EggBean) and the optional trailer. Each list has its own count just before its entries, so the
 * eggList count can only be reached after every award entry has been parsed. Write restates both
 * counts from the lists and emits everything in Read's order.
 */
using System.Collections.Generic;

/// <summary>
/// Reply Refresh_Egg_Data: the fields its handlers and panels read, in wire order, then the optional trailer.
/// </summary>
public class GC_Refresh_Egg_Data_Msg
{
	public int feedback;
	public int itemType;
	public int itemId;
	public int itemNum;
	public int refresh;
	public int integral;
	public int integralMax;
	public long lastTime;
	public List<RewardData> awardList = new List<RewardData>();
	public List<EggBean> eggList = new List<EggBean>();
	public short optionalSize;
	public byte[] optionalData;

	public GC_Refresh_Egg_Data_Msg()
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
		// lastTime is the only long among the scalars; the award count follows it directly.
		lastTime = reader.readLong();
		int awardList_length = reader.readInt();
		for (int i_awardList = 0; i_awardList < awardList_length; i_awardList++)
		{
			RewardData v_awardList;
			v_awardList = new RewardData();
			v_awardList.Read(reader);
			awardList.Add(v_awardList);
		}
		// This second count is read only after the award loop, so a misparsed RewardData shifts
		// this value too.
		int eggList_length = reader.readInt();
		for (int i_eggList = 0; i_eggList < eggList_length; i_eggList++)
		{
			EggBean v_eggList;
			v_eggList = new EggBean();
			v_eggList.Read(reader);
			eggList.Add(v_eggList);
		}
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
		writer.writeInt(awardList.Count);
		for (int i_awardList = 0; i_awardList < awardList.Count; i_awardList++)
		{
			awardList[i_awardList].Write(writer);
		}
		writer.writeInt(eggList.Count);
		for (int i_eggList = 0; i_eggList < eggList.Count; i_eggList++)
		{
			eggList[i_eggList].Write(writer);
		}
		// A mismatch between optionalSize and the array length writes a zero size and drops the
		// bytes.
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
