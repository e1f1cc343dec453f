using System.Collections.Generic;

/// <summary>
/// Reply WarHighest_Wave: the fields its handlers and panels read, in wire order, then the optional trailer.
/// </summary>
public class GC_WarHighest_Wave_Msg
{
	public int feedback;
	public int levelId;
	public List<int> warhighestWaveList = new List<int>();
	public List<int> heroXYInfoList = new List<int>();
	public short optionalSize;
	public byte[] optionalData;

	public GC_WarHighest_Wave_Msg()
	{
	}

	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		levelId = reader.readInt();
		int warhighestWaveList_length = reader.readInt();
		for (int i_warhighestWaveList = 0; i_warhighestWaveList < warhighestWaveList_length; i_warhighestWaveList++)
		{
			int v_warhighestWaveList = default(int);
			v_warhighestWaveList = reader.readInt();
			warhighestWaveList.Add(v_warhighestWaveList);
		}
		int heroXYInfoList_length = reader.readInt();
		for (int i_heroXYInfoList = 0; i_heroXYInfoList < heroXYInfoList_length; i_heroXYInfoList++)
		{
			int v_heroXYInfoList = default(int);
			v_heroXYInfoList = reader.readInt();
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
			writer.writeInt(warhighestWaveList[i_warhighestWaveList]);
		}
		writer.writeInt(heroXYInfoList.Count);
		for (int i_heroXYInfoList = 0; i_heroXYInfoList < heroXYInfoList.Count; i_heroXYInfoList++)
		{
			writer.writeInt(heroXYInfoList[i_heroXYInfoList]);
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
