/*
 * Carries the War_End reply: five ints, a count-prefixed rewards list, one more int and the
 * optional trailer. Read and Write share that order, so isFast sits after the rewards and its
 * position depends on how many bytes each RewardsInfo consumes.
 */
using System.Collections.Generic;

/// <summary>
/// Reply War_End: the fields its handlers and panels read, in wire order, then the optional trailer.
/// </summary>
public class GC_War_End_Msg
{
	public int feedback;
	public int star;
	public int win;
	public int waveId;
	public int num;
	public List<RewardsInfo> RewardsList = new List<RewardsInfo>();
	public int isFast;
	public short optionalSize;
	public byte[] optionalData;

	public GC_War_End_Msg()
	{
	}

	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		star = reader.readInt();
		win = reader.readInt();
		waveId = reader.readInt();
		num = reader.readInt();
		int RewardsList_length = reader.readInt();
		for (int i_RewardsList = 0; i_RewardsList < RewardsList_length; i_RewardsList++)
		{
			RewardsInfo v_RewardsList;
			v_RewardsList = new RewardsInfo();
			v_RewardsList.Read(reader);
			RewardsList.Add(v_RewardsList);
		}
		// isFast is reached only once every reward record has been fully read, so if RewardsInfo's
		// own Read takes a different number of bytes, isFast and the trailer come from the wrong
		// place.
		isFast = reader.readInt();
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(feedback);
		writer.writeInt(star);
		writer.writeInt(win);
		writer.writeInt(waveId);
		writer.writeInt(num);
		writer.writeInt(RewardsList.Count);
		for (int i_RewardsList = 0; i_RewardsList < RewardsList.Count; i_RewardsList++)
		{
			RewardsList[i_RewardsList].Write(writer);
		}
		writer.writeInt(isFast);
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
