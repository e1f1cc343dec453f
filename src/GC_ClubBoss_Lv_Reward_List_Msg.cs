/*
 * Carries a status code, a counted list of BoxInfo entries and two counted int lists, then the
 * optional trailer. Read and Write keep the same field order, and each list is an int count
 * followed by its items.
 */
using System.Collections.Generic;

/// <summary>
/// Reply ClubBoss_Lv_Reward_List: the fields its handlers and panels read, in wire order, then the optional trailer.
/// </summary>
public class GC_ClubBoss_Lv_Reward_List_Msg
{
	public int feedback;
	public List<BoxInfo> boxInfos = new List<BoxInfo>();
	public List<int> fist = new List<int>();
	public List<int> repetition = new List<int>();
	public short optionalSize;
	public byte[] optionalData;

	public GC_ClubBoss_Lv_Reward_List_Msg()
	{
	}

	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		// Read appends to the already created lists. With counts 1, 2 and 0, it reads one BoxInfo,
		// two ints into fist and nothing into repetition, then the trailer length.
		int boxInfos_length = reader.readInt();
		for (int i_boxInfos = 0; i_boxInfos < boxInfos_length; i_boxInfos++)
		{
			BoxInfo v_boxInfos;
			v_boxInfos = new BoxInfo();
			v_boxInfos.Read(reader);
			boxInfos.Add(v_boxInfos);
		}
		int fist_length = reader.readInt();
		for (int i_fist = 0; i_fist < fist_length; i_fist++)
		{
			int v_fist = default(int);
			v_fist = reader.readInt();
			fist.Add(v_fist);
		}
		int repetition_length = reader.readInt();
		for (int i_repetition = 0; i_repetition < repetition_length; i_repetition++)
		{
			int v_repetition = default(int);
			v_repetition = reader.readInt();
			repetition.Add(v_repetition);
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
		writer.writeInt(boxInfos.Count);
		for (int i_boxInfos = 0; i_boxInfos < boxInfos.Count; i_boxInfos++)
		{
			boxInfos[i_boxInfos].Write(writer);
		}
		writer.writeInt(fist.Count);
		for (int i_fist = 0; i_fist < fist.Count; i_fist++)
		{
			writer.writeInt(fist[i_fist]);
		}
		writer.writeInt(repetition.Count);
		for (int i_repetition = 0; i_repetition < repetition.Count; i_repetition++)
		{
			writer.writeInt(repetition[i_repetition]);
		}
		// A trailer whose data is null, or whose length differs from optionalSize, is sent as a
		// zero length with no bytes. For example, size 3 with 2 bytes of data writes only a zero.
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
