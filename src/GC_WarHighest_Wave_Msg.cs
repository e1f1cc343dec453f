/*
 * Decodes and encodes one WarHighest_Wave reply: two ints, two count-prefixed record lists, then a
 * length-prefixed optional byte trailer. Read and Write walk the fields in the same order, so the
 * byte layout is simply the call sequence in either method, and reordering one side without the
 * other shifts every later field.
 */
using System.Collections.Generic;

/// <summary>
/// Reply WarHighest_Wave: the fields its handlers and panels read, in wire order, then the optional trailer.
/// </summary>
public class GC_WarHighest_Wave_Msg
{
	public int feedback;
	public int levelId;
	public List<WarhighestWaveBean> warhighestWaveList = new List<WarhighestWaveBean>();
	public List<HeroXYInfo> heroXYInfoList = new List<HeroXYInfo>();
	public short optionalSize;
	public byte[] optionalData;

	public GC_WarHighest_Wave_Msg()
	{
	}

	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		levelId = reader.readInt();
		// Each list is an int count followed by that many records, each decoded by its own Read; a
		// count of zero or below runs no iterations and leaves the list empty.
		int warhighestWaveList_length = reader.readInt();
		for (int i_warhighestWaveList = 0; i_warhighestWaveList < warhighestWaveList_length; i_warhighestWaveList++)
		{
			WarhighestWaveBean v_warhighestWaveList = new WarhighestWaveBean();
			v_warhighestWaveList.Read(reader);
			warhighestWaveList.Add(v_warhighestWaveList);
		}
		int heroXYInfoList_length = reader.readInt();
		for (int i_heroXYInfoList = 0; i_heroXYInfoList < heroXYInfoList_length; i_heroXYInfoList++)
		{
			HeroXYInfo v_heroXYInfoList = new HeroXYInfo();
			v_heroXYInfoList.Read(reader);
			heroXYInfoList.Add(v_heroXYInfoList);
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
		writer.writeInt(levelId);
		writer.writeInt(warhighestWaveList.Count);
		for (int i_warhighestWaveList = 0; i_warhighestWaveList < warhighestWaveList.Count; i_warhighestWaveList++)
		{
			warhighestWaveList[i_warhighestWaveList].Write(writer);
		}
		writer.writeInt(heroXYInfoList.Count);
		for (int i_heroXYInfoList = 0; i_heroXYInfoList < heroXYInfoList.Count; i_heroXYInfoList++)
		{
			heroXYInfoList[i_heroXYInfoList].Write(writer);
		}
		// The trailer goes out only when the size and array agree: size 4 with a 4-byte array
		// writes 4 and the bytes, while size 4 with 3 bytes, null data or size 0 writes a lone 0.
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
