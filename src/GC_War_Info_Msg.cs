/*
 * Reads and writes the War_Info reply: an int, a gift list, three ints, then four count-prefixed
 * lists (first-kill records, wave records and two HeroXYInfo lists) and the optional trailer. Read
 * and Write mirror each other field by field, so any added field must go in the same slot in both.
 * The two HeroXYInfo lists share one element type and are told apart only by position, with
 * eliteHeroXYInfoList first.
 */
using System.Collections.Generic;

/// <summary>
/// Reply War_Info: the fields its handlers and panels read, in wire order, then the optional trailer.
/// </summary>
public class GC_War_Info_Msg
{
	public int feedback;
	/// <summary>
	/// Each GiftInfo carries its own trailer, so one list entry is two ints and a short, plus bytes
	/// when that short is positive.
	/// </summary>
	public List<GiftInfo> GiftInfoList = new List<GiftInfo>();
	public int LevelId;
	public int maxWaveId;
	public int fightNum;
	public List<WarFirstKillInfo> warFirstKillInfoList = new List<WarFirstKillInfo>();
	public List<WaveInfo> WaveInfoList = new List<WaveInfo>();
	public List<HeroXYInfo> eliteHeroXYInfoList = new List<HeroXYInfo>();
	public List<HeroXYInfo> HeroXYInfoList = new List<HeroXYInfo>();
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
			GiftInfo v_GiftInfoList = new GiftInfo();
			v_GiftInfoList.Read(reader);
			GiftInfoList.Add(v_GiftInfoList);
		}
		// LevelId, maxWaveId and fightNum sit between the gift list and the first-kill list, so
		// they are read only after every GiftInfo has been consumed.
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
		// Example: counts of 3 and then 1 give eliteHeroXYInfoList three entries and
		// HeroXYInfoList one; swapping these two loops would swap the lists' contents without
		// raising any error.
		int eliteHeroXYInfoList_length = reader.readInt();
		for (int i_eliteHeroXYInfoList = 0; i_eliteHeroXYInfoList < eliteHeroXYInfoList_length; i_eliteHeroXYInfoList++)
		{
			HeroXYInfo v_eliteHeroXYInfoList = new HeroXYInfo();
			v_eliteHeroXYInfoList.Read(reader);
			eliteHeroXYInfoList.Add(v_eliteHeroXYInfoList);
		}
		int HeroXYInfoList_length = reader.readInt();
		for (int i_HeroXYInfoList = 0; i_HeroXYInfoList < HeroXYInfoList_length; i_HeroXYInfoList++)
		{
			HeroXYInfo v_HeroXYInfoList = new HeroXYInfo();
			v_HeroXYInfoList.Read(reader);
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
			GiftInfoList[i_GiftInfoList].Write(writer);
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
			eliteHeroXYInfoList[i_eliteHeroXYInfoList].Write(writer);
		}
		writer.writeInt(HeroXYInfoList.Count);
		for (int i_HeroXYInfoList = 0; i_HeroXYInfoList < HeroXYInfoList.Count; i_HeroXYInfoList++)
		{
			HeroXYInfoList[i_HeroXYInfoList].Write(writer);
		}
		// With optionalSize 5 and a 5-byte array, the trailer goes out as 5 followed by the bytes;
		// a negative size can never equal an array length, so it writes 0.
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
