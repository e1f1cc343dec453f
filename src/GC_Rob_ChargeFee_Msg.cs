/*
 * Holds the Rob_ChargeFee reply. Its list of ChargeFeeRewardBean sits between feedback and three
 * scalar fields: a long robCostTime and the ints chargeFeeCount and robCount. Read and Write
 * handle the list first, so those scalars begin only after the last bean's bytes.
 */
using System.Collections.Generic;

/// <summary>
/// Reply Rob_ChargeFee: the fields its handlers and panels read, in wire order, then the optional trailer.
/// </summary>
public class GC_Rob_ChargeFee_Msg
{
	public int feedback;
	public List<ChargeFeeRewardBean> chargeFeeRewardList = new List<ChargeFeeRewardBean>();
	public long robCostTime;
	public int chargeFeeCount;
	public int robCount;
	public short optionalSize;
	public byte[] optionalData;

	public GC_Rob_ChargeFee_Msg()
	{
	}

	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		// The int count is read before the beans. A count of zero or less reads none, and each
		// bean read is appended to the list.
		int chargeFeeRewardList_length = reader.readInt();
		for (int i_chargeFeeRewardList = 0; i_chargeFeeRewardList < chargeFeeRewardList_length; i_chargeFeeRewardList++)
		{
			ChargeFeeRewardBean v_chargeFeeRewardList;
			v_chargeFeeRewardList = new ChargeFeeRewardBean();
			v_chargeFeeRewardList.Read(reader);
			chargeFeeRewardList.Add(v_chargeFeeRewardList);
		}
		robCostTime = reader.readLong();
		chargeFeeCount = reader.readInt();
		robCount = reader.readInt();
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(feedback);
		// The count is taken from the list itself, so the prefix always matches the number of
		// beans written after it.
		writer.writeInt(chargeFeeRewardList.Count);
		for (int i_chargeFeeRewardList = 0; i_chargeFeeRewardList < chargeFeeRewardList.Count; i_chargeFeeRewardList++)
		{
			chargeFeeRewardList[i_chargeFeeRewardList].Write(writer);
		}
		writer.writeLong(robCostTime);
		writer.writeInt(chargeFeeCount);
		writer.writeInt(robCount);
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
