/*
 * Carries a reply of an int, a long, a UTF string, one embedded RewardData, a count-prefixed
 * NewLimitRecruitHeroBean list and the optional byte trailer, all read and written in one shared
 * order. The string goes through readUTF and writeUTF. The RewardData has no count prefix and is
 * always present.
 */
using System.Collections.Generic;

/// <summary>
/// Reply Show_NewLimitRecruitDetail: the fields its handlers and panels read, in wire order, then the optional trailer.
/// </summary>
public class GC_Show_NewLimitRecruitDetail_Msg
{
	public int feedback;
	public long endTime;
	/// <summary>
	/// Starts as an empty string; Read overwrites it with whatever readUTF returns.
	/// </summary>
	public string dec = string.Empty;
	public RewardData luckGiftReward = new RewardData();
	public List<NewLimitRecruitHeroBean> nsewLimitRecruitHeroList = new List<NewLimitRecruitHeroBean>();
	public short optionalSize;
	public byte[] optionalData;

	public GC_Show_NewLimitRecruitDetail_Msg()
	{
	}

	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		endTime = reader.readLong();
		dec = reader.readUTF();
		// Read builds a new RewardData before filling it. Write relies on the field being
		// non-null, which the initializer ensures by giving it a fresh instance.
		luckGiftReward = new RewardData();
		luckGiftReward.Read(reader);
		int nsewLimitRecruitHeroList_length = reader.readInt();
		for (int i_nsewLimitRecruitHeroList = 0; i_nsewLimitRecruitHeroList < nsewLimitRecruitHeroList_length; i_nsewLimitRecruitHeroList++)
		{
			NewLimitRecruitHeroBean v_nsewLimitRecruitHeroList = new NewLimitRecruitHeroBean();
			v_nsewLimitRecruitHeroList.Read(reader);
			nsewLimitRecruitHeroList.Add(v_nsewLimitRecruitHeroList);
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
		writer.writeLong(endTime);
		writer.writeUTF(dec);
		luckGiftReward.Write(writer);
		writer.writeInt(nsewLimitRecruitHeroList.Count);
		for (int i_nsewLimitRecruitHeroList = 0; i_nsewLimitRecruitHeroList < nsewLimitRecruitHeroList.Count; i_nsewLimitRecruitHeroList++)
		{
			nsewLimitRecruitHeroList[i_nsewLimitRecruitHeroList].Write(writer);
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
