/*
 * Holds the Show_Favorable_Data reply, which has two separate int-counted RewardData lists. list1
 * comes after feedback, buyNum and lastTime; list2 comes after desc, rechargeId and day; the
 * short-sized optional trailer ends the message. Each list has its own count prefix, so list1's
 * length fixes where desc starts.
 */
using System.Collections.Generic;

/// <summary>
/// Reply Show_Favorable_Data: the fields its handlers and panels read, in wire order, then the optional trailer.
/// </summary>
public class GC_Show_Favorable_Data_Msg
{
	public int feedback;
	public int buyNum;
	public long lastTime;
	public List<RewardData> list1 = new List<RewardData>();
	public string desc = string.Empty;
	public int rechargeId;
	public int day;
	public List<RewardData> list2 = new List<RewardData>();
	public short optionalSize;
	public byte[] optionalData;

	public GC_Show_Favorable_Data_Msg()
	{
	}

	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		buyNum = reader.readInt();
		lastTime = reader.readLong();
		// list1 items are read and appended before desc. A count of zero or less reads none.
		int list1_length = reader.readInt();
		for (int i_list1 = 0; i_list1 < list1_length; i_list1++)
		{
			RewardData v_list1;
			v_list1 = new RewardData();
			v_list1.Read(reader);
			list1.Add(v_list1);
		}
		desc = reader.readUTF();
		rechargeId = reader.readInt();
		day = reader.readInt();
		// list2's count is read only after desc, rechargeId and day, so a wrong list1 count shifts
		// all of these fields.
		int list2_length = reader.readInt();
		for (int i_list2 = 0; i_list2 < list2_length; i_list2++)
		{
			RewardData v_list2;
			v_list2 = new RewardData();
			v_list2.Read(reader);
			list2.Add(v_list2);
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
		writer.writeInt(buyNum);
		writer.writeLong(lastTime);
		writer.writeInt(list1.Count);
		for (int i_list1 = 0; i_list1 < list1.Count; i_list1++)
		{
			list1[i_list1].Write(writer);
		}
		// desc is written between the two lists, matching its place in Read.
		writer.writeUTF(desc);
		writer.writeInt(rechargeId);
		writer.writeInt(day);
		writer.writeInt(list2.Count);
		for (int i_list2 = 0; i_list2 < list2.Count; i_list2++)
		{
			list2[i_list2].Write(writer);
		}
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
