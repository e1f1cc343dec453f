/*
 * Carries the Resolve_Show_Artifact reply as an int feedback, an int-counted list of RewardData,
 * and a short-sized optional trailer, read and written in that same order.
 */
using System.Collections.Generic;

/// <summary>
/// Reply Resolve_Show_Artifact: the fields its handlers and panels read, in wire order, then the optional trailer.
/// </summary>
public class GC_Resolve_Show_Artifact_Msg
{
	public int feedback;
	public List<RewardData> rewardDatas = new List<RewardData>();
	public short optionalSize;
	public byte[] optionalData;

	public GC_Resolve_Show_Artifact_Msg()
	{
	}

	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		// Each RewardData reads its own fields from the same reader. The count must equal the
		// number of records that follow, or the trailer size is taken from the wrong bytes.
		int rewardDatas_length = reader.readInt();
		for (int i_rewardDatas = 0; i_rewardDatas < rewardDatas_length; i_rewardDatas++)
		{
			RewardData v_rewardDatas;
			v_rewardDatas = new RewardData();
			v_rewardDatas.Read(reader);
			rewardDatas.Add(v_rewardDatas);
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
		writer.writeInt(rewardDatas.Count);
		for (int i_rewardDatas = 0; i_rewardDatas < rewardDatas.Count; i_rewardDatas++)
		{
			rewardDatas[i_rewardDatas].Write(writer);
		}
		// For example, optionalSize 4 with a 3-byte array writes just 0 and no bytes.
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
