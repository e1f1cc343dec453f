using System.Collections.Generic;

/// <summary>
/// Reply Show_NewLimitRecruitDetail: the fields its handlers and panels read, in wire order, then the optional trailer.
/// </summary>
public class GC_Show_NewLimitRecruitDetail_Msg
{
	public int feedback;
	public long endTime;
	public string dec = string.Empty;
	public int luckGiftReward;
	public List<int> nsewLimitRecruitHeroList = new List<int>();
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
		luckGiftReward = reader.readInt();
		int nsewLimitRecruitHeroList_length = reader.readInt();
		for (int i_nsewLimitRecruitHeroList = 0; i_nsewLimitRecruitHeroList < nsewLimitRecruitHeroList_length; i_nsewLimitRecruitHeroList++)
		{
			int v_nsewLimitRecruitHeroList = default(int);
			v_nsewLimitRecruitHeroList = reader.readInt();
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
		writer.writeInt(luckGiftReward);
		writer.writeInt(nsewLimitRecruitHeroList.Count);
		for (int i_nsewLimitRecruitHeroList = 0; i_nsewLimitRecruitHeroList < nsewLimitRecruitHeroList.Count; i_nsewLimitRecruitHeroList++)
		{
			writer.writeInt(nsewLimitRecruitHeroList[i_nsewLimitRecruitHeroList]);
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
