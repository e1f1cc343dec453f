/*
 * Serializes the War_HardWave_Info reply: an int, three count-prefixed lists of WaveInfo,
 * EliteWaveGiftInfo and WarFirstKillInfo records, two ints after them, and the optional trailer.
 * Read fills the lists in wire order, and Write emits each list's current Count and then its
 * elements in that same order, so the lists' lengths are the counts the peer sees. Here maxWaveId
 * and fightNum come after all three lists, whereas War_Info places them before its first-kill
 * list.
 */
using System.Collections.Generic;

/// <summary>
/// Reply War_HardWave_Info: the fields its handlers and panels read, in wire order, then the optional trailer.
/// </summary>
public class GC_War_HardWave_Info_Msg
{
	public int feedback;
	public List<WaveInfo> WaveInfoList = new List<WaveInfo>();
	public List<EliteWaveGiftInfo> hardWaveGiftList = new List<EliteWaveGiftInfo>();
	public List<WarFirstKillInfo> warFirstKillInfoList = new List<WarFirstKillInfo>();
	public int maxWaveId;
	public int fightNum;
	public short optionalSize;
	public byte[] optionalData;

	public GC_War_HardWave_Info_Msg()
	{
	}

	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		// Example: a count of 2 makes the loop call WaveInfo.Read twice before the next count is
		// read, so each element's Read must consume exactly its own bytes.
		int WaveInfoList_length = reader.readInt();
		for (int i_WaveInfoList = 0; i_WaveInfoList < WaveInfoList_length; i_WaveInfoList++)
		{
			WaveInfo v_WaveInfoList;
			v_WaveInfoList = new WaveInfo();
			v_WaveInfoList.Read(reader);
			WaveInfoList.Add(v_WaveInfoList);
		}
		int hardWaveGiftList_length = reader.readInt();
		for (int i_hardWaveGiftList = 0; i_hardWaveGiftList < hardWaveGiftList_length; i_hardWaveGiftList++)
		{
			EliteWaveGiftInfo v_hardWaveGiftList;
			v_hardWaveGiftList = new EliteWaveGiftInfo();
			v_hardWaveGiftList.Read(reader);
			hardWaveGiftList.Add(v_hardWaveGiftList);
		}
		int warFirstKillInfoList_length = reader.readInt();
		for (int i_warFirstKillInfoList = 0; i_warFirstKillInfoList < warFirstKillInfoList_length; i_warFirstKillInfoList++)
		{
			WarFirstKillInfo v_warFirstKillInfoList;
			v_warFirstKillInfoList = new WarFirstKillInfo();
			v_warFirstKillInfoList.Read(reader);
			warFirstKillInfoList.Add(v_warFirstKillInfoList);
		}
		maxWaveId = reader.readInt();
		fightNum = reader.readInt();
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(feedback);
		writer.writeInt(WaveInfoList.Count);
		for (int i_WaveInfoList = 0; i_WaveInfoList < WaveInfoList.Count; i_WaveInfoList++)
		{
			WaveInfoList[i_WaveInfoList].Write(writer);
		}
		writer.writeInt(hardWaveGiftList.Count);
		for (int i_hardWaveGiftList = 0; i_hardWaveGiftList < hardWaveGiftList.Count; i_hardWaveGiftList++)
		{
			hardWaveGiftList[i_hardWaveGiftList].Write(writer);
		}
		writer.writeInt(warFirstKillInfoList.Count);
		for (int i_warFirstKillInfoList = 0; i_warFirstKillInfoList < warFirstKillInfoList.Count; i_warFirstKillInfoList++)
		{
			warFirstKillInfoList[i_warFirstKillInfoList].Write(writer);
		}
		writer.writeInt(maxWaveId);
		writer.writeInt(fightNum);
		// optionalSize is a short, so a trailer longer than 32767 bytes cannot be expressed; any
		// mismatch between the size and optionalData writes 0 instead.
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
