using System.Collections.Generic;

/// <summary>
/// Reply War_Info: the fields its handlers and panels read, in wire order, then the optional trailer.
/// </summary>
public class GC_War_Info_Msg
{
	public int feedback;
	public List<int> GiftInfoList = new List<int>();
	public int LevelId;
	public int maxWaveId;
	public int fightNum;
	public List<WarFirstKillInfo> warFirstKillInfoList = new List<WarFirstKillInfo>();
	public List<WaveInfo> WaveInfoList = new List<WaveInfo>();
	public List<int> eliteHeroXYInfoList = new List<int>();
	public List<int> HeroXYInfoList = new List<int>();
	public short optionalSize;
	public byte[] optionalData;

	public GC_War_Info_Msg()
	{
	}

	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		int GiftInfoList_length = reader.readInt();
		for (int i_GiftInfoList = 0; i_GiftInfoList < GiftInfoList_length; i_GiftInfoList++)
		{
			int v_GiftInfoList = default(int);
			v_GiftInfoList = reader.readInt();
			GiftInfoList.Add(v_GiftInfoList);
		}
		LevelId = reader.readInt();
		maxWaveId = reader.readInt();
		fightNum = reader.readInt();
		int warFirstKillInfoList_length = reader.readInt();
		for (int i_warFirstKillInfoList = 0; i_warFirstKillInfoList < warFirstKillInfoList_length; i_warFirstKillInfoList++)
		{
			WarFirstKillInfo v_warFirstKillInfoList = new WarFirstKillInfo();
			v_warFirstKillInfoList.Read(reader);
			warFirstKillInfoList.Add(v_warFirstKillInfoList);
		}
		int WaveInfoList_length = reader.readInt();
		for (int i_WaveInfoList = 0; i_WaveInfoList < WaveInfoList_length; i_WaveInfoList++)
		{
			WaveInfo v_WaveInfoList;
			v_WaveInfoList = new WaveInfo();
			v_WaveInfoList.Read(reader);
			WaveInfoList.Add(v_WaveInfoList);
		}
		int eliteHeroXYInfoList_length = reader.readInt();
		for (int i_eliteHeroXYInfoList = 0; i_eliteHeroXYInfoList < eliteHeroXYInfoList_length; i_eliteHeroXYInfoList++)
		{
			int v_eliteHeroXYInfoList = default(int);
			v_eliteHeroXYInfoList = reader.readInt();
			eliteHeroXYInfoList.Add(v_eliteHeroXYInfoList);
		}
		int HeroXYInfoList_length = reader.readInt();
		for (int i_HeroXYInfoList = 0; i_HeroXYInfoList < HeroXYInfoList_length; i_HeroXYInfoList++)
		{
			int v_HeroXYInfoList = default(int);
			v_HeroXYInfoList = reader.readInt();
			HeroXYInfoList.Add(v_HeroXYInfoList);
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
		writer.writeInt(GiftInfoList.Count);
		for (int i_GiftInfoList = 0; i_GiftInfoList < GiftInfoList.Count; i_GiftInfoList++)
		{
			writer.writeInt(GiftInfoList[i_GiftInfoList]);
		}
		writer.writeInt(LevelId);
		writer.writeInt(maxWaveId);
		writer.writeInt(fightNum);
		writer.writeInt(warFirstKillInfoList.Count);
		for (int i_warFirstKillInfoList = 0; i_warFirstKillInfoList < warFirstKillInfoList.Count; i_warFirstKillInfoList++)
		{
			warFirstKillInfoList[i_warFirstKillInfoList].Write(writer);
		}
		writer.writeInt(WaveInfoList.Count);
		for (int i_WaveInfoList = 0; i_WaveInfoList < WaveInfoList.Count; i_WaveInfoList++)
		{
			WaveInfoList[i_WaveInfoList].Write(writer);
		}
		writer.writeInt(eliteHeroXYInfoList.Count);
		for (int i_eliteHeroXYInfoList = 0; i_eliteHeroXYInfoList < eliteHeroXYInfoList.Count; i_eliteHeroXYInfoList++)
		{
			writer.writeInt(eliteHeroXYInfoList[i_eliteHeroXYInfoList]);
		}
		writer.writeInt(HeroXYInfoList.Count);
		for (int i_HeroXYInfoList = 0; i_HeroXYInfoList < HeroXYInfoList.Count; i_HeroXYInfoList++)
		{
			writer.writeInt(HeroXYInfoList[i_HeroXYInfoList]);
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
